// Esempio: fa la parte dell'host, che la libreria non ha. SQLite fa qui le veci di SQL Server, che queste macchine non hanno.
// Uso: dotnet run --project esempio -- [percorso del file SQLite, di default esempio.db]
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using OAService.Domain.Entita;
using OAService.Infrastructure.DAL.Context;
using OAService.Infrastructure.DAL.Repository;
using OAService.Service.Repository;
using OAService.Service.Servizi.DI;
using OAService.Service.Servizi.Interfacce;

// The optional first argument is the SQLite file path; the file persists between runs, so each run
// adds one more first user and three users created by it.
var percorso = args.Length > 0 ? args[0] : "esempio.db";

using var provider = new ServiceCollection()
    .AddDbContext<OAServiceContext>(o => o.UseSqlite($"Data Source={percorso}"))
    .AddScoped<IUnitOfWork, OAServiceUnitOfWork>()
    .AddServices()
    .BuildServiceProvider();
using var scope = provider.CreateScope();
// EnsureCreated builds the schema from the model only when the database does not exist yet,
// without running migrations.
scope.ServiceProvider.GetRequiredService<OAServiceContext>().Database.EnsureCreated();

var unitOfWork = scope.ServiceProvider.GetRequiredService<IUnitOfWork>();
// The first user is stored through the repository, not the service, because the service's Salva
// rejects a creator that is not an existing user.
var amministratore = new User();
await unitOfWork.UtenteRepository.Put(amministratore);
await unitOfWork.Salva();
Console.WriteLine($"Primo utente: {amministratore.Id}");

var servizio = scope.ServiceProvider.GetRequiredService<IUtenteServiceOA>();
for (int i = 0; i < 3; i++)
    await servizio.Salva(new User(), amministratore.Id);

var utenti = await Creati(false);
Console.WriteLine("Utenti creati dal primo:");
utenti.ForEach(Stampa);

// RicercaPer returns null when nothing matches; the id was just listed, hence the null-forgiving
// operator.
var trovato = (await servizio.RicercaPer(u => u.Id == utenti[0].Id))!;
Console.Write("RicercaPer del primo creato:");
Stampa(trovato);

await servizio.Salva(trovato, amministratore.Id);
await servizio.Elimina(utenti[1].Id, amministratore.Id);
Console.WriteLine("Modificato il primo creato ed eliminato il secondo, una ricerca semplice trova:");
(await Creati(false)).ForEach(Stampa);
Console.WriteLine("Con ignoraFiltri:");
(await Creati(true)).ForEach(Stampa);

// Filtering by this run's first user keeps users from earlier runs out; ignoraFiltri also brings
// back the user deleted above.
async Task<List<User>> Creati(bool ignoraFiltri) =>
    (await servizio.RicercaQueryable(u => u.IdUtenteCreazione == amministratore.Id, ordinamento: q => q.OrderBy(u => u.DataCreazione), ignoraFiltri: ignoraFiltri)).ToList();

static void Stampa(User u) =>
    Console.WriteLine($"  {u.Id} creato {u.DataCreazione:s} da {u.IdUtenteCreazione}, modificato {u.DataModifica:s} da {u.IdUtenteModifica}, eliminato {u.Eliminato}");
