/*
 * User service that inherits all query, save and soft-delete behaviour from TService bound to the
 * User entity.
 */
using OAService.Domain.Entita;
using OAService.Service.Repository;
using OAService.Service.Servizi.Implementazioni;
using OAService.Service.Servizi.Interfacce;
using System.Linq.Expressions;

namespace OAService.Service.Servizi.Implementazioni
{
    public class UtenteServiceOA : TService<User>, IUtenteServiceOA
    {
        public UtenteServiceOA(IUnitOfWork unitOfWork) : base(unitOfWork)
        {
        }
    }
}
