using InovarDal;
using InovarServices.DALDTOs;
using System.Collections.Generic;

namespace InovarServices.GLOBAL_.Mensagens
{
    public class MensagensService
    {
        /// <summary>Stores one internal message for each user, with the data (JSON) that its actions read.</summary>
        public void EnviaMensagemByInovar(List<int> idsUtilizadores, string assunto, string texto, string dados, List<Ficheiro> anexos)
        {
            foreach (int idUtilizador in idsUtilizadores)
            {
                Sql.Execute("INSERT INTO Mensagem (IdUtilizador, Assunto, Texto, Dados) VALUES (@p0, @p1, @p2, @p3)",
                    idUtilizador, assunto, texto, dados);
            }
        }
    }
}
