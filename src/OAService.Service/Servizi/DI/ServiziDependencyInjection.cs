/*
 * Extension method that registers the manager and user service interfaces with their
 * implementations. They are scoped, so one instance is shared within each DI scope, and the
 * collection is returned so calls can chain.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using OAService.Service.Servizi.Implementazioni;
using OAService.Service.Servizi.Interfacce;

namespace OAService.Service.Servizi.DI
{
    public static class ServiziDependencyInjection
    {
        public static IServiceCollection AddServices(this IServiceCollection services)
        {
            services.AddScoped<IManagerServiceOA, ManagerServiceOA>();
            services.AddScoped<IUtenteServiceOA, UtenteServiceOA>();
            return services;
        }
    }
}
