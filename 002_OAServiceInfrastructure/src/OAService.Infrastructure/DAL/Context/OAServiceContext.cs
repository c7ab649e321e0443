using Microsoft.EntityFrameworkCore;

namespace OAService.Infrastructure.DAL.Context
{
    public class OAServiceContext : DbContext
    {
        public OAServiceContext()
        { }
        public OAServiceContext(DbContextOptions options) : base(options)
        {
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
        }
    }
}
