/*
 * Runs the user service and unit of work against an in-memory SQLite database, wired the same way
 * as the sample. xUnit builds a new instance for each test and disposes it afterwards, so every
 * test gets its own provider, scope and empty schema. Each test seeds a first user through the
 * repository and then checks saving, audit fields, soft deletion, querying with projection and
 * ordering, and bulk writes.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using OAService.Domain.Entita;
using OAService.Infrastructure.DAL.Context;
using OAService.Infrastructure.DAL.Repository;
using OAService.Service.Repository;
using OAService.Service.Servizi.DI;
using OAService.Service.Servizi.Interfacce;

namespace OAService.Tests;

// SQLite in memoria fa le veci di SQL Server; il collegamento è quello dell'esempio.
public class UtenteServiceOATests : IDisposable
{
    /// <summary>
    /// An in-memory SQLite database lives only while a connection to it is open, so one connection
    /// stays open for the whole test and is passed to UseSqlite as an object, not as a string.
    /// </summary>
    private readonly SqliteConnection _connessione = new("Data Source=:memory:");
    private readonly ServiceProvider _provider;
    private readonly IServiceScope _scope;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IUtenteServiceOA _servizio;

    public UtenteServiceOATests()
    {
        // The connection must be open before EnsureCreated, otherwise the schema would vanish when
        // EF closed its own connection.
        _connessione.Open();
        _provider = new ServiceCollection()
            .AddDbContext<OAServiceContext>(o => o.UseSqlite(_connessione))
            .AddScoped<IUnitOfWork, OAServiceUnitOfWork>()
            .AddServices()
            .BuildServiceProvider();
        // The unit of work and the service are resolved from one scope, so any scoped dependency
        // they share, such as the context, is a single instance for the test.
        _scope = _provider.CreateScope();
        _scope.ServiceProvider.GetRequiredService<OAServiceContext>().Database.EnsureCreated();
        _unitOfWork = _scope.ServiceProvider.GetRequiredService<IUnitOfWork>();
        _servizio = _scope.ServiceProvider.GetRequiredService<IUtenteServiceOA>();
    }

    /// <summary>
    /// Disposal goes in reverse order of creation; closing the connection last discards the
    /// in-memory database.
    /// </summary>
    public void Dispose()
    {
        _scope.Dispose();
        _provider.Dispose();
        _connessione.Dispose();
    }

    /// <summary>
    /// Seeds a user with no creator directly through the repository, since the service refuses an
    /// unknown creator; the unit of work's Salva commits the insert.
    /// </summary>
    private async Task<User> PrimoUtente()
    {
        var utente = new User();
        await _unitOfWork.UtenteRepository.Put(utente);
        await _unitOfWork.Salva();
        return utente;
    }

    [Fact]
    public async Task Salva_NuovoUtente_LoRegistraConIDatiDiCreazione()
    {
        var amministratore = await PrimoUtente();

        var salvato = await _servizio.Salva(new User(), amministratore.Id);

        Assert.NotEqual(Guid.Empty, salvato.Id);
        var trovato = await _servizio.RicercaPer(u => u.Id == salvato.Id);
        Assert.NotNull(trovato);
        Assert.Equal(amministratore.Id, trovato.IdUtenteCreazione);
        Assert.NotEqual(default, trovato.DataCreazione);
        Assert.Null(trovato.IdUtenteModifica);
        Assert.Null(trovato.DataModifica);
    }

    [Fact]
    public async Task Salva_UtenteEsistente_RegistraLaModificaETieneLaCreazione()
    {
        var amministratore = await PrimoUtente();
        var creato = await _servizio.Salva(new User(), amministratore.Id);
        // The stored user is read back so that the next Salva receives an existing entity and
        // takes the update path.
        var letto = (await _servizio.RicercaPer(u => u.Id == creato.Id))!;
        var modificatore = await _servizio.Salva(new User(), amministratore.Id);

        await _servizio.Salva(letto, modificatore.Id);

        var trovato = (await _servizio.RicercaPer(u => u.Id == creato.Id))!;
        Assert.Equal(modificatore.Id, trovato.IdUtenteModifica);
        Assert.NotNull(trovato.DataModifica);
        Assert.Equal(amministratore.Id, trovato.IdUtenteCreazione);
        // Creation data must survive the update: only the modification fields change.
        Assert.Equal(creato.DataCreazione, trovato.DataCreazione);
    }

    [Fact]
    public async Task Elimina_NascondeLUtenteTrannePerIgnoraFiltri()
    {
        var amministratore = await PrimoUtente();
        var creato = await _servizio.Salva(new User(), amministratore.Id);

        await _servizio.Elimina(creato.Id, amministratore.Id);

        // The default query hides soft-deleted users, while ignoraFiltri returns them with
        // Eliminato set.
        Assert.Null(await _servizio.RicercaPer(u => u.Id == creato.Id));
        var trovato = await _servizio.RicercaPer(u => u.Id == creato.Id, ignoraFiltri: true);
        Assert.NotNull(trovato);
        Assert.True(trovato.Eliminato);
    }

    [Fact]
    public async Task Salva_CreatoreCheNonEUnUtente_ERifiutato()
    {
        // A random Guid matches no user, so the creator foreign key fails when saving and surfaces
        // as DbUpdateException.
        await Assert.ThrowsAsync<DbUpdateException>(() => _servizio.Salva(new User(), Guid.NewGuid()));
    }

    [Fact]
    public async Task RicercaQueryable_ApplicaFiltroOrdinamentoESelect()
    {
        var amministratore = await PrimoUtente();
        var creati = new List<User>();
        for (int i = 0; i < 3; i++)
            creati.Add(await _servizio.Salva(new User(), amministratore.Id));

        var filtrati = (await _servizio.RicercaQueryable(u => u.IdUtenteCreazione == amministratore.Id,
            ordinamento: q => q.OrderByDescending(u => u.DataCreazione))).ToList();
        // Users are created in the order A, B, C, so descending creation time must yield C, B, A;
        // this relies on each save getting a distinct DataCreazione.
        Assert.Equal(creati.Select(u => u.Id).Reverse(), filtrati.Select(u => u.Id));

        // The projection copies only Id, so every other property keeps its default and
        // IdUtenteCreazione stays null.
        var soloId = (await _servizio.RicercaQueryable(u => u.Id == creati[0].Id, select: u => new User { Id = u.Id })).Single();
        Assert.Equal(creati[0].Id, soloId.Id);
        Assert.Null(soloId.IdUtenteCreazione);
    }

    [Fact]
    public async Task UnitOfWork_RepositoryInserisconoEAggiornano()
    {
        var amministratore = await PrimoUtente();
        var repository = _unitOfWork.GetRepository<User>();
        // Inserts queued through UtenteRepository and through the generic repository land in the
        // same context, so one Salva writes all three rows and returns 3.
        await _unitOfWork.UtenteRepository.PutRange(new[] { new User { IdUtenteCreazione = amministratore.Id }, new User { IdUtenteCreazione = amministratore.Id } });
        await repository.Put(new User { IdUtenteCreazione = amministratore.Id });
        Assert.Equal(3, await _unitOfWork.Salva());

        var utenti = (await repository.RicercaQueryable(u => u.IdUtenteCreazione == amministratore.Id, solaLettura: true)).ToList();
        Assert.Equal(3, utenti.Count);
        utenti.ForEach(u => u.IdUtenteModifica = amministratore.Id);
        // UpdateRange marks the three users read with solaLettura as modified, so Salva writes all
        // three again and returns 3.
        repository.UpdateRange(utenti);
        Assert.Equal(3, await _unitOfWork.Salva());

        Assert.All(await _servizio.RicercaQueryable(u => u.IdUtenteCreazione == amministratore.Id),
            u => Assert.Equal(amministratore.Id, u.IdUtenteModifica));
    }
}
