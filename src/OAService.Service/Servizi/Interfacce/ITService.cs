/*
 * Contract for the generic entity services. The two query methods share the repository's optional
 * filter, include, ordering, read-only, ignore-filters and projection parameters, and return
 * either the query or its first match. Salva and Elimina both take the acting user's id, which is
 * passed along with the entity or the id being deleted.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace OAService.Service.Servizi.Interfacce
{
    public interface ITService<TEntita> where TEntita : class
    {
        Task<IQueryable<TEntita>> RicercaQueryable(Expression<Func<TEntita, bool>>? filtro = null, Func<IQueryable<TEntita>, IIncludableQueryable<TEntita, object>>? includi = null, Func<IQueryable<TEntita>, IOrderedQueryable<TEntita>>? ordinamento = null,
            bool solaLettura = true, bool ignoraFiltri = false, Expression<Func<TEntita, TEntita>>? select = null);

        Task<TEntita?> RicercaPer(Expression<Func<TEntita, bool>>? filtro = null, Func<IQueryable<TEntita>, IIncludableQueryable<TEntita, object>>? includi = null, Func<IQueryable<TEntita>, IOrderedQueryable<TEntita>>? ordinamento = null,
            bool solaLettura = true, bool ignoraFiltri = false, Expression<Func<TEntita, TEntita>>? select = null);

        Task<TEntita> Salva(TEntita entita, Guid idUtente);

        Task<TEntita?> Elimina(Guid id, Guid idUtente);
    }
}
