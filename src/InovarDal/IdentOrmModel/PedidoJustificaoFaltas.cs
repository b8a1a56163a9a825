/*
 * Plain records for a guardian's request to justify absences and for each absence it covers,
 * mapped to their tables by the ServiceStack ORM. Properties marked [Ignore] live only in memory:
 * the ORM neither writes them nor fills them on load, so a loaded request has them null until the
 * caller sets them.
 */
using ServiceStack.DataAnnotations;
using System;
using System.Collections.Generic;

namespace InovarDal.IdentOrmModel
{
    /// <summary>A guardian's request to justify absences (table PedidoJustificaoFaltas).</summary>
    public class PedidoJustificaoFaltas
    {
        public int Id { get; set; }
        public int IdAluno { get; set; }
        public int IdMatricula { get; set; }
        public int IdTurma { get; set; }
        /// <summary>The application (AppItem) as an int.</summary>
        public int Aplicacao { get; set; }
        public DateTime Data { get; set; }
        public string MotivoEE { get; set; }
        public string RazaoDT { get; set; }
        /// <summary>The state (EstadoPedido) as an int.</summary>
        public int Estado { get; set; }
        /// <summary>
        /// Not a simple column type, so OrmLite stores the whole list serialized as text in one
        /// column rather than in a table of its own.
        /// </summary>
        public List<int> IdsAnexos { get; set; }

        /// <summary>
        /// Left null by a load; the absences have to be read from their own table and attached
        /// here.
        /// </summary>
        [Ignore]
        public List<PedidoJustificaoFaltas_Falta> Faltas { get; set; }

        [Ignore]
        public string NomeAluno { get; set; }
    }

    /// <summary>One absence of a request (table PedidoJustificaoFaltas_Falta).</summary>
    public class PedidoJustificaoFaltas_Falta
    {
        public int Id { get; set; }
        public int IdPedido { get; set; }
        public DateTime Dia { get; set; }
        /// <summary>
        /// Start and end times are kept as text, and the justification services find the matching
        /// absence rows by exact text equality on these values.
        /// </summary>
        public string HoraInicio { get; set; }
        public string HoraFim { get; set; }
        public int IdDisciplina { get; set; }
        public string Disciplina { get; set; }
        public int IdAtividadeExtra { get; set; }
        public int IdAtividadeProf { get; set; }
        public string GrupoApoio { get; set; }
        public int IdMotivoPosProcessamento { get; set; }
    }
}
