/*
 * Generic data-access contract for one entity type. Queries return a composable IQueryable shaped
 * by an optional filter, includes, ordering, read-only flag, filter switch and projection. Put and
 * PutRange are awaited, while Update and UpdateRange are synchronous.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using System.Linq.Expressions;

namespace OAService.Service.Repository
{
    public interface IGenericRepository<T> where T : class
    {
        Task<IQueryable<T>> RicercaQueryable(Expression<Func<T, bool>>? filtro = null, Func<IQueryable<T>, IIncludableQueryable<T, object>>? includi = null, Func<IQueryable<T>, IOrderedQueryable<T>>? ordinamento = null,
            bool solaLettura = true, bool ignoraFiltri = false, Expression<Func<T, T>>? select = null);

        Task Put(T entita);

        Task PutRange(IEnumerable<T> entita);

        void Update(T entita);

        void UpdateRange(IEnumerable<T> entita);
    }
}
