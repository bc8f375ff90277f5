using System.Collections.Generic;

namespace Vellezo.Dorvevan.Management.Repository
{
    /// <summary>
    /// Retrieves all assets of a type marked with a search label.
    /// </summary>
    public interface IAssetsRetriever
    {
        List<T> RetrieveAssets<T>(string searchLabel);
    }
}
