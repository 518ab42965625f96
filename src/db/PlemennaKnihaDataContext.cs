/*
 * Opens a LINQ to SQL session on the PlemennaKnihaDB database and hands out one typed table per
 * mapped row class. Callers query, insert and delete rows through these table properties, then
 * save with SubmitChanges. Every constructor passes the shared attribute-based mapping unless the
 * caller supplies another one, and the parameterless constructor takes its connection string from
 * application settings.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using DradaLix.Properties;

namespace DradaLix.db
{
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="PlemennaKnihaDB")]
	public class PlemennaKnihaDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// Built once and shared by every context, so the Table and Column attributes of the row
		/// classes are read a single time rather than once per instance.
		/// </summary>
		private static global::System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

		/// <summary>
		/// Reads Settings.Default at construction, so a changed setting affects only contexts
		/// created afterwards.
		/// </summary>
		public PlemennaKnihaDataContext() : 
				base(Settings.Default.PlemennaKnihaDBConnectionString, mappingSource)
		{
		}
		
		public PlemennaKnihaDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		public PlemennaKnihaDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		public PlemennaKnihaDataContext(string connection, global::System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public PlemennaKnihaDataContext(System.Data.IDbConnection connection, global::System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// GetTable returns this context's table for the type, so rows queried through it are
		/// tracked by this context.
		/// </summary>
		public global::System.Data.Linq.Table<SM_POTOMOK> SM_POTOMOKs
		{
			get
			{
				return this.GetTable<SM_POTOMOK>();
			}
		}

		public global::System.Data.Linq.Table<SM_BAHNICA> SM_BAHNICAs
		{
			get
			{
				return this.GetTable<SM_BAHNICA>();
			}
		}
		
		public global::System.Data.Linq.Table<SM_BARAN> SM_BARANs
		{
			get
			{
				return this.GetTable<SM_BARAN>();
			}
		}

		public global::System.Data.Linq.Table<SM_APOTOMOK> SM_APOTOMOKs
		{
			get
			{
				return this.GetTable<SM_APOTOMOK>();
			}
		}
		
		public global::System.Data.Linq.Table<AlviriaDatabaseVersion> AlviriaDatabaseVersions
		{
			get
			{
				return this.GetTable<AlviriaDatabaseVersion>();
			}
		}
	}
}
