/*
 * Exposes a fixed User repository, a repository for any entity class, and Salva, which returns an
 * int.
 */
namespace OAService.Service.Repository
{
    public interface IUnitOfWork
    {
        IGenericRepository<Domain.Entita.User> UtenteRepository { get; }

        Task<int> Salva();

        IGenericRepository<TEntity> GetRepository<TEntity>() where TEntity : class;
    }
}
