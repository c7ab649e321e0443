/*
 * Generic service base that adds audit stamps and soft deletion on top of a repository taken from
 * the unit of work. The query methods pass every argument unchanged to the repository's
 * RicercaQueryable, and Ricerca and RicercaPer then materialise the full list or the first match.
 * Salva chooses insert or update from an empty Id, stamps the creation or modification user and
 * time, then calls the unit of work's Salva. Elimina looks the entity up, flags it Eliminato and
 * goes through Salva, so a deletion is stamped like any other modification.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using OAService.Domain.Entita;
using OAService.Service.Repository;
using OAService.Service.Servizi.Interfacce;
using System.Linq.Expressions;

namespace OAService.Service.Servizi.Implementazioni
{
    public class TService<TEntita> : ITService<TEntita> where TEntita : BaseEntity, new()
    {
        protected IUnitOfWork _unitOfWork;
        private readonly IGenericRepository<TEntita> _repository;

        public TService(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
            _repository = _unitOfWork.GetRepository<TEntita>();
        }

        public async Task<IQueryable<TEntita>> RicercaQueryable(Expression<Func<TEntita, bool>>? filtro = null, Func<IQueryable<TEntita>, IIncludableQueryable<TEntita, object>>? includi = null, Func<IQueryable<TEntita>, IOrderedQueryable<TEntita>>? ordinamento = null, bool solaLettura = true, bool ignoraFiltri = false, Expression<Func<TEntita, TEntita>>? select = null)
        {
            return await _repository.RicercaQueryable(filtro, includi, ordinamento, solaLettura, ignoraFiltri, select);
        }

        public async Task<List<TEntita>> Ricerca(Expression<Func<TEntita, bool>>? filtro = null, Func<IQueryable<TEntita>, IIncludableQueryable<TEntita, object>>? includi = null, Func<IQueryable<TEntita>, IOrderedQueryable<TEntita>>? ordinamento = null, bool solaLettura = true, bool ignoraFiltri = false, Expression<Func<TEntita, TEntita>>? select = null)
        {
            return (await _repository.RicercaQueryable(filtro, includi, ordinamento, solaLettura, ignoraFiltri, select)).ToList();
        }

        public async Task<TEntita?> RicercaPer(Expression<Func<TEntita, bool>>? filtro = null, Func<IQueryable<TEntita>, IIncludableQueryable<TEntita, object>>? includi = null, Func<IQueryable<TEntita>, IOrderedQueryable<TEntita>>? ordinamento = null, bool solaLettura = true, bool ignoraFiltri = false, Expression<Func<TEntita, TEntita>>? select = null)
        {
            return (await _repository.RicercaQueryable(filtro, includi, ordinamento, solaLettura, ignoraFiltri, select)).FirstOrDefault();
        }

        public async Task<TEntita> Salva(TEntita entita, Guid idUtente)
        {
            // An empty Guid marks an entity not yet saved. For example, an entity with Id
            // Guid.Empty takes the Put path with creation stamps, and any other Id takes the
            // Update path.
            Boolean nuovo = entita.Id == Guid.Empty;

            entita.IdUtenteCreazione = nuovo ? idUtente : entita.IdUtenteCreazione;
            entita.DataCreazione = nuovo ? DateTime.Now : entita.DataCreazione;
            // On insert the modification fields are set to null, so a new row carries only
            // creation stamps. On update the creation values already on the entity are kept as
            // they are.
            entita.IdUtenteModifica = nuovo ? null : idUtente;
            entita.DataModifica = nuovo ? null : DateTime.Now;
            if (nuovo)
            {
                await _repository.Put(entita);
            }
            else
            { _repository.Update(entita); }

            await _unitOfWork.Salva();
            return entita;
        }

        public async Task<TEntita> Elimina(Guid id, Guid idUtente)
        {
            // The lookup uses the default arguments, including solaLettura true, and the found
            // entity is then passed through Salva's Update path because its Id is not empty.
            var entita = await RicercaPer(x => x.Id == id);
            entita.Eliminato = true;
            return await Salva(entita, idUtente);
        }
    }
}
