/*
 * Maps the school database's tables to queryable sets; callers create it in a using block and
 * filter a set with LINQ, as VerificaPermissoes does with tb_usuario_permissao.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace Projeto_Escola
{
    public partial class db_SistemaEscolaEntities : DbContext
    {
        /// <summary>
        /// The "name=" prefix requires a connection string with this name in the configuration
        /// file; if it is missing, the context fails rather than falling back to a default
        /// database.
        /// </summary>
        public db_SistemaEscolaEntities()
            : base("name=db_SistemaEscolaEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // This runs only when the model would be built from these classes, so the throw forces
            // the configured model mapping to be used.
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<tb_aluno> tb_aluno { get; set; }
        public virtual DbSet<tb_aluno_turma> tb_aluno_turma { get; set; }
        public virtual DbSet<tb_bimestre> tb_bimestre { get; set; }
        public virtual DbSet<tb_boletim> tb_boletim { get; set; }
        public virtual DbSet<tb_materia> tb_materia { get; set; }
        public virtual DbSet<tb_nota> tb_nota { get; set; }
        public virtual DbSet<tb_permissao> tb_permissao { get; set; }
        public virtual DbSet<tb_professor> tb_professor { get; set; }
        public virtual DbSet<tb_tipoUsuario> tb_tipoUsuario { get; set; }
        public virtual DbSet<tb_turma> tb_turma { get; set; }
        public virtual DbSet<tb_usuario> tb_usuario { get; set; }
        public virtual DbSet<tb_usuario_permissao> tb_usuario_permissao { get; set; }
    }
}
