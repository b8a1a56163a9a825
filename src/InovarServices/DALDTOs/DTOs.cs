namespace InovarServices.DALDTOs
{
    /// <summary>A file as the services hand it on.</summary>
    public class Ficheiro
    {
        public int ID { get; set; }
        public string Nome { get; set; }
        public byte[] File { get; set; }
    }

    /// <summary>A guardian's contact.</summary>
    public class DTOEncEducacao
    {
        public string Email { get; set; }
        public string Tipo { get; set; }
    }

    /// <summary>A configured motive to justify absences.</summary>
    public class DTOMotivoJustificacaoFalta
    {
        public int PK_Motivo { get; set; }
        public string Motivo { get; set; }
        public bool Activo { get; set; }
    }
}
