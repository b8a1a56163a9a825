using InovarDal;
using InovarMais.Core.Shared;
using InovarServices.DALDTOs;
using ServiceStack.OrmLite;
using SubSonic;
using System;
using System.Data;
using System.Linq;

namespace InovarServices.GLOBAL_
{
    public static class FilesService
    {
        /// <summary>The stored file with that id, as a DTO; null when there is none.</summary>
        public static Ficheiro GetFile(int idFicheiro)
        {
            using (IDbConnection db = ActiveRecord.Provider.OpenDbConnection())
            {
                InovarDal.DALIMAGENS.Ficheiro f = db.FirstOrDefault<InovarDal.DALIMAGENS.Ficheiro>(x => x.Id == idFicheiro);
                return f == null ? null : new Ficheiro { ID = f.Id, Nome = f.Nome, File = f.FicheiroX };
            }
        }
    }

    public class AlunoService
    {
        /// <summary>The student's name and birth date; null when there is no such student.</summary>
        public Tuple<string, DateTime> DaNomeEDataNascimentoAluno(int idAluno)
        {
            return Sql.Rows("SELECT Nome, DataNascimento FROM Aluno WHERE Id = @p0", idAluno)
                .Select(r => Tuple.Create((string)r[0], Convert.ToDateTime(r[1]))).FirstOrDefault();
        }
    }

    public static class TurmaService
    {
        /// <summary>The class director's teacher id; 0 when the class has none.</summary>
        public static int GetIdDirectorTurma(AppItem app, int idTurma)
        {
            return Convert.ToInt32(Sql.Scalar("SELECT IdDirectorTurma FROM Turma WHERE Id = @p0 AND Aplicacao = @p1", idTurma, (int)app));
        }
    }

    public static class UtilizadoresService
    {
        /// <summary>The teacher's user id; 0 when the teacher has no user.</summary>
        public static int GetIdUtilizador(int idProfessor)
        {
            return Convert.ToInt32(Sql.Scalar("SELECT Id FROM Utilizador WHERE IdProfessor = @p0", idProfessor));
        }
    }
}
