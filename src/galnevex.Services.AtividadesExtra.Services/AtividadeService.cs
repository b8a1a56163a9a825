/*
 * Looks up an extra activity's name by its id with one query through the shared Sql helper.
 */
using InovarDal;

namespace galnevex.Services.AtividadesExtra.Services
{
    public static class AtividadeService
    {
        public static string GetNomeAtividade(int idAtividade)
        {
            return (string)Sql.Scalar("SELECT Nome FROM AtividadeExtra WHERE Id = @p0", idAtividade);
        }
    }
}
