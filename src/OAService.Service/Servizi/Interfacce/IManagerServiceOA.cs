/*
 * Declares an interface with no members, so implementing it requires nothing.
 */
namespace OAService.Service.Servizi.Interfacce
{
    public interface IManagerServiceOA
    {
    }
}
