/*
 * Creates the Utente table with a server-generated Guid key, a soft-delete flag, audit dates and
 * two self-referencing foreign keys to the creating and modifying user, plus an index on each
 * foreign key column. Down reverses this by dropping the table, which also removes its keys and
 * indexes.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace OAService.Infrastructure.Migrations
{
    /// <inheritdoc />
    public partial class initial_create : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // NewId() lets SQL Server fill Id when an insert omits it. Both foreign key columns
            // are nullable, so a row can exist with no creating or modifying user.
            migrationBuilder.CreateTable(
                name: "Utente",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uniqueidentifier", nullable: false, defaultValueSql: "NewId()"),
                    DataCreazione = table.Column<DateTime>(type: "datetime2", nullable: false),
                    DataModifica = table.Column<DateTime>(type: "datetime2", nullable: true),
                    Eliminato = table.Column<bool>(type: "bit", nullable: false),
                    IdUtenteCreazione = table.Column<Guid>(type: "uniqueidentifier", nullable: true),
                    IdUtenteModifica = table.Column<Guid>(type: "uniqueidentifier", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Utente", x => x.Id);
                    // Points back at Utente itself, so any non-null value must match the Id of an
                    // existing Utente row.
                    table.ForeignKey(
                        name: "FK_Utente_Utente_IdUtenteCreazione",
                        column: x => x.IdUtenteCreazione,
                        principalTable: "Utente",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_Utente_Utente_IdUtenteModifica",
                        column: x => x.IdUtenteModifica,
                        principalTable: "Utente",
                        principalColumn: "Id");
                });

            // Indexes each foreign key column, so finding the users created or modified by a given
            // user does not need a full table scan.
            migrationBuilder.CreateIndex(
                name: "IX_Utente_IdUtenteCreazione",
                table: "Utente",
                column: "IdUtenteCreazione");

            migrationBuilder.CreateIndex(
                name: "IX_Utente_IdUtenteModifica",
                table: "Utente",
                column: "IdUtenteModifica");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "Utente");
        }
    }
}
