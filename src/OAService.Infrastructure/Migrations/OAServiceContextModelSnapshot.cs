/*
 * Records the model as the migration tooling last saw it, so the next migration is computed as the
 * difference between this snapshot and the current context model. The Utente entity is described
 * in three passes: first columns, key and indexes, then the two self-referencing relationships,
 * then their inverse collections. Entities and navigations are referred to by name rather than by
 * type.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using OAService.Infrastructure.DAL.Context;

#nullable disable

namespace OAService.Infrastructure.Migrations
{
    [DbContext(typeof(OAServiceContext))]
    partial class OAServiceContextModelSnapshot : ModelSnapshot
    {
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "9.0.1")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // Sets identity as the default value-generation strategy for numeric keys, while the
            // Guid key below is instead marked as generated on add.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            modelBuilder.Entity("OAService.Domain.Entita.Utente", b =>
                {
                    // Column order 1 keeps Id as the first column in the created table.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier")
                        .HasColumnOrder(1);

                    b.Property<DateTime>("DataCreazione")
                        .HasColumnType("datetime2");

                    b.Property<DateTime?>("DataModifica")
                        .HasColumnType("datetime2");

                    b.Property<bool>("Eliminato")
                        .HasColumnType("bit");

                    b.Property<Guid?>("IdUtenteCreazione")
                        .HasColumnType("uniqueidentifier");

                    b.Property<Guid?>("IdUtenteModifica")
                        .HasColumnType("uniqueidentifier");

                    b.HasKey("Id");

                    b.HasIndex("IdUtenteCreazione");

                    b.HasIndex("IdUtenteModifica");

                    b.ToTable("Utente");
                });

            modelBuilder.Entity("OAService.Domain.Entita.Utente", b =>
                {
                    // Each relationship pairs a reference navigation with a collection on the
                    // principal side, for example UtenteCreazione with UtentiCreati, over a
                    // nullable key, which makes the relationship optional.
                    b.HasOne("OAService.Domain.Entita.Utente", "UtenteCreazione")
                        .WithMany("UtentiCreati")
                        .HasForeignKey("IdUtenteCreazione");

                    b.HasOne("OAService.Domain.Entita.Utente", "UtenteModifica")
                        .WithMany("UtentiModificati")
                        .HasForeignKey("IdUtenteModifica");

                    b.Navigation("UtenteCreazione");

                    b.Navigation("UtenteModifica");
                });

            modelBuilder.Entity("OAService.Domain.Entita.Utente", b =>
                {
                    b.Navigation("UtentiCreati");

                    b.Navigation("UtentiModificati");
                });
#pragma warning restore 612, 618
        }
    }
}
