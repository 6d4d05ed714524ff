/*
 * Entity Framework context over the blog tables, built from the connection string named
 * blogEntities. Every controller action here creates one inside a using block.
 */
namespace blogMVC.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.ComponentModel.DataAnnotations.Schema;
    
    public class blogEntities : DbContext
    {
        public blogEntities()
            : base("name=blogEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here stops code-first model building, so the model must come from the
            // mapping that the named connection string refers to.
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<anasayfa> anasayfa { get; set; }
        public DbSet<hakkimizda> hakkimizda { get; set; }
        public DbSet<kullanicilar> kullanicilar { get; set; }
        public DbSet<yazilar> yazilar { get; set; }
    }
}
