using SubSonic;

namespace InovarDal.DALIMAGENS
{
    /// <summary>A stored file (SubSonic record, table Ficheiro), saved under the Id it carries.</summary>
    public class Ficheiro : ActiveRecord<Ficheiro>
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public byte[] FicheiroX { get; set; }
    }
}
