/*
 * Hands out repositories that share one context and commits all their staged changes in a single
 * save. After that save, tracking starts empty. Concrete subclasses supply GetRepository.
 */
using System;
using System.Threading.Tasks;
using OAService.Domain.Entita;
using OAService.Infrastructure.DAL.Context;
using OAService.Service.Repository;

namespace OAService.Infrastructure.DAL.Repository
{
    public abstract class UnitOfWork : IUnitOfWork
    {
        private readonly OAServiceContext _context;
        private readonly IServiceProvider _provider;

        public UnitOfWork(OAServiceContext context, IServiceProvider provider)
        {
            _context = context;
            _provider = provider;
        }

        private IGenericRepository<User> _utenteRepository;
        public IGenericRepository<User> UtenteRepository
        {
            get => _utenteRepository ??= new GenericRepository<User>(_context);
        }

        public async Task<int> Salva()
        {
            int res = await _context.SaveChangesAsync();
            // Clearing detaches everything loaded before the save, so later Update calls can
            // attach fresh instances with the same keys without a tracking clash.
            _context.ChangeTracker.Clear();

            return res;
        }

        public abstract IGenericRepository<TEntity> GetRepository<TEntity>() where TEntity : class;
    }
}
