/*
 * Fixes ITService to User and adds no members of its own.
 */
using OAService.Domain.Entita;

namespace OAService.Service.Servizi.Interfacce
{
    public interface IUtenteServiceOA : ITService<User>
    {
    }
}
