/*
 * Maps the User entity to the Utente table for SQL Server, hides soft-deleted rows from queries
 * and links each row to the users that created and last modified it.
 */
using Microsoft.EntityFrameworkCore;
using OAService.Domain.Entita;

namespace OAService.Infrastructure.DAL.Context
{
    public class OAServiceContext : DbContext
    {
        public OAServiceContext()
        { }
        public OAServiceContext(DbContextOptions options) : base(options)
        {
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // Skipped when the options given to the second constructor already chose a provider;
            // the parameterless constructor falls back here to SQL Server with no connection
            // string.
            if (!optionsBuilder.IsConfigured)
            { optionsBuilder.UseSqlServer(); }
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<User>(b =>
            {
                b.ToTable("Utente");
                // Applies to every query on users; GenericRepository lifts it only when
                // ignoraFiltri is true.
                b.HasQueryFilter(u => !u.Eliminato);
                b.Property(u => u.Id).HasColumnOrder(1);
                b.HasOne<User>().WithMany().HasForeignKey(u => u.IdUtenteCreazione);
                b.HasOne<User>().WithMany().HasForeignKey(u => u.IdUtenteModifica);
            });
        }
    }
}
