namespace GkhImport.Form
{
	using System.Linq;
	public static class Form_FENVATIADataPoolExtensions
	{
		/// <summary>
		/// Looks up the table name for a model as the first item in Form_FENVATIADataPool.entities whose
		/// third element matches it; returns null when no entry matches.
		/// </summary>
		public static string GetTable(this Form_FENVATIADataPool.Model e)
		{
			return
			    Form_FENVATIADataPool.entities.Where(p => p.Item3 == e)
			                    .FirstOrDefault()?.Item1;
		}
	}
}
