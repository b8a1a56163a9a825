using SubSonic;

namespace InovarDal
{
    /// <summary>A student's guardian (SubSonic record, table EncarregadoEducacao).</summary>
    public class EncarregadoEducacao : ActiveRecord<EncarregadoEducacao>
    {
        public int Id { get; set; }
        public string Email { get; set; }
        public string Tipo { get; set; }

        public EncarregadoEducacao() { }

        /// <summary>Loads the guardian with that key; blank when there is none.</summary>
        public EncarregadoEducacao(int id)
        {
            LoadByKey(id);
        }
    }
}
