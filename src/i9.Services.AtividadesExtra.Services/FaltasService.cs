using InovarDal;
using System;

namespace i9.Services.AtividadesExtra.Services
{
    public static class FaltasService
    {
        /// <summary>Marks the student's absence in that activity, day and time justified with the motive (0: accepted without motive).</summary>
        public static void JustificaFalta(int idAluno, int idAtividadeExtra, DateTime dia, string horaInicio, string horaFim, int motivo, string user, string ip)
        {
            Sql.Execute("UPDATE Falta SET Justificada = 1, IdMotivo = @p0 WHERE IdAluno = @p1 AND IdAtividadeExtra = @p2 AND date(Dia) = @p3 AND HoraInicio = @p4 AND HoraFim = @p5",
                motivo, idAluno, idAtividadeExtra, dia.ToString("yyyy-MM-dd"), horaInicio, horaFim);
        }
    }
}
