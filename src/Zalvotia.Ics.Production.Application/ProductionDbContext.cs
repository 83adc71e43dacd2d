/*
 * Declares the tables the production services query. With no OnModelCreating, EF Core conventions
 * alone decide keys and columns, and so shape the schema that EnsureCreated builds at start.
 */
using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.PouringOrders;
using Zalvotia.Ics.Production.Rebounds;
using Zalvotia.Ics.Production.SteelBars;

namespace Zalvotia.Ics.Production;

public class ProductionDbContext : DbContext
{
    public DbSet<ProductionComponent> Components { get; set; }
    public DbSet<ProductionInspection> Inspections { get; set; }
    public DbSet<ProductionPouringOrderRecord> PouringOrderRecords { get; set; }
    public DbSet<ProductionReboundRecord> ReboundRecords { get; set; }
    public DbSet<ProductionReboundRecordDetail> ReboundRecordDetails { get; set; }
    public DbSet<ProductionSteelBarRecord> SteelBarRecords { get; set; }
    public DbSet<ProductionSteelBarRecordDetail> SteelBarRecordDetails { get; set; }

    public ProductionDbContext(DbContextOptions<ProductionDbContext> options) : base(options)
    {
    }
}
