/*
 * Read queries for the professional courses: a subject's name and the guardian ids behind a set of
 * enrolments, both run through the shared Sql helper with numbered @p parameters.
 */
using InovarDal;
using System;
using System.Collections.Generic;
using System.Linq;

namespace InovarProfissionalDAL.DAL
{
    public class CursoService
    {
        /// <summary>The name of the course subject.</summary>
        public string GetNomeDisciplina(int idDisciplina)
        {
            return (string)Sql.Scalar("SELECT Nome FROM Disciplina WHERE Id = @p0", idDisciplina);
        }
    }

    public class MatriculaService
    {
        /// <summary>The guardian ids of the enrolments.</summary>
        public List<int> GetPKEncarregadoEducacao(List<int> idsMatricula)
        {
            // One placeholder per id, bound in the same order: for ids [7, 9] this gives "@p0,
            // @p1".
            string parametros = string.Join(", ", idsMatricula.Select((id, i) => "@p" + i));
            // IN matches each enrolment row once, so repeated ids give one result, unknown ids
            // give none, and the result need not follow the input order.
            return Sql.Rows("SELECT IdEncarregadoEducacao FROM Matricula WHERE Id IN (" + parametros + ")", idsMatricula.Cast<object>().ToArray())
                .Select(r => Convert.ToInt32(r[0])).ToList();
        }
    }
}
