/*
 * Checks that the migrations still match the model and that the generated SQL Server script
 * creates the Utente table with both audit foreign keys pointing back to it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using OAService.Infrastructure.DAL.Context;

namespace OAService.Tests;

// Il contesto come lo crea dotnet ef: SQL Server da OnConfiguring, senza aprire alcun server.
public class MigrazioniTests
{
    [Fact]
    public void InitialCreate_CorrispondeAlModelloECreaLaTabellaUtente()
    {
        using var context = new OAServiceContext();

        // Fails when the model has changed since the last migration, meaning a new migration is
        // needed.
        Assert.False(context.Database.HasPendingModelChanges());
        // GenerateScript with no arguments scripts every migration as text only, so no server is
        // contacted.
        var script = context.GetService<IMigrator>().GenerateScript();
        Assert.Contains("CREATE TABLE [Utente]", script);
        Assert.Contains("FOREIGN KEY ([IdUtenteCreazione]) REFERENCES [Utente] ([Id])", script);
        Assert.Contains("FOREIGN KEY ([IdUtenteModifica]) REFERENCES [Utente] ([Id])", script);
    }
}
