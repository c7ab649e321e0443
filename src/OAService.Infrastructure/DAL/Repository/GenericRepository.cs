/*
 * Builds queries over one entity set and stages inserts and updates on the shared context, and
 * nothing reaches the database until the unit of work saves. RicercaQueryable chains its optional
 * steps in a fixed order and returns the query unexecuted, so callers still have to enumerate it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using OAService.Infrastructure.DAL.Context;
using OAService.Service.Repository;

namespace OAService.Infrastructure.DAL.Repository
{
    public class GenericRepository<T> : IGenericRepository<T> where T : class
    {
        private readonly OAServiceContext _context;
        private readonly DbSet<T> _dbSet;

        public GenericRepository(OAServiceContext context)
        {
            _context = context;
            _dbSet = context.Set<T>();
        }

        /// <summary>
        /// Contains no await, so the task completes at once. For example, on users, filtro u =&gt;
        /// u.Eliminato with ignoraFiltri and solaLettura both true yields an untracked query over
        /// soft-deleted rows only.
        /// </summary>
        public async Task<IQueryable<T>> RicercaQueryable(Expression<Func<T, bool>>? filtro = null, Func<IQueryable<T>, IIncludableQueryable<T, object>>? includi = null,
            Func<IQueryable<T>, IOrderedQueryable<T>>? ordinamento = null, bool solaLettura = false, bool ignoraFiltri = false, Expression<Func<T, T>>? select = null)
        {
            IQueryable<T> query = _dbSet;

            if (ignoraFiltri)
            { query = query.IgnoreQueryFilters(); }

            if (filtro != null)
            { query = query.Where(filtro); }

            if (select != null)
            //anche select è utile solo per la query principale
            { query = query.Select(select); }

            if (includi != null)
            { query = includi(query); }

            if (ordinamento != null)
            { query = ordinamento(query); }

            query = query.AsSplitQuery();
            //migliore gestione in previsione di include. Senza, potrebbe andare in timeout/out of memory/performance peggiori in determinate condizioni (cartesian product)

            return solaLettura ? query.AsNoTracking() : query;
        }

        public async Task Put(T entita)
        { await _dbSet.AddAsync(entita); }
        public async Task PutRange(IEnumerable<T> entita)
        { await _dbSet.AddRangeAsync(entita); }

        public void Update(T entita)
        {
            // Attach throws if another instance with the same key is already tracked. Marking the
            // entity Modified makes the save write every column, not only the changed ones.
            _dbSet.Attach(entita);
            _context.Entry(entita).State = EntityState.Modified;
        }
        public void UpdateRange(IEnumerable<T> entita)
        {
            foreach (var entity in entita)
                Update(entity);
        }
    }
}
