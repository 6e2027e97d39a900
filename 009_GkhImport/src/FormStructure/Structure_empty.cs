/*
 * An import structure that has nothing to read and holds nothing.
 */
namespace GkhImport.FormStructure
{
    class Structure_empty : IImportStructure
    {
        public void FillStructure(string address)
        {
            
        }

        public void Dispose()
        {

        }
    }
}
