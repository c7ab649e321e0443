/*
 * Binds the base unit of work to OAServiceContext; each GetRepository call returns a new
 * GenericRepository over that same context, so changes queued through any repository share one
 * context.
 */
using System;
using OAService.Infrastructure.DAL.Context;
using OAService.Service.Repository;

namespace OAService.Infrastructure.DAL.Repository
{
    public class OAServiceUnitOfWork : UnitOfWork
    {
        private readonly OAServiceContext _context;

        public OAServiceUnitOfWork(OAServiceContext context, IServiceProvider provider) : base(context, provider)
        {
            _context = context;
        }

        public override IGenericRepository<TEntity> GetRepository<TEntity>()
        { return new GenericRepository<TEntity>(_context); }
    }
}
