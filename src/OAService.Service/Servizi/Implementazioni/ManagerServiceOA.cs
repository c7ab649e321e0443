/*
 * Implements IManagerServiceOA with only a parameterless constructor, so DI builds it without any
 * dependencies.
 */
using OAService.Service.Repository;
using OAService.Service.Servizi.Implementazioni;
using OAService.Service.Servizi.Interfacce;

namespace OAService.Service.Servizi.Implementazioni
{
    public class ManagerServiceOA : IManagerServiceOA
    {
        public ManagerServiceOA()
        {
        }
    }
}
