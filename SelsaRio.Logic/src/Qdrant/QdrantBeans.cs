using System.Collections.Generic;

namespace SelsaRio.Logic.Qdrant
{
    /// <summary>Body of vector/searchList/content: nearest points of a collection, filtered by searchMap.</summary>
    public class QdrantSearchBean
    {
        public string collectionName { get; set; }
        public List<float> queryVector { get; set; }
        public int limit { get; set; }
        /// <summary>How the searchMap conditions combine ("AND").</summary>
        public string searchType { get; set; }
        public Dictionary<string, object> searchMap { get; set; }
    }

    /// <summary>One hit of a search: point id and similarity score.</summary>
    public class QdrantResultBean
    {
        public string id { get; set; }
        public double score { get; set; }
    }

    /// <summary>One point to store: résumé id, its embedding and the payload the search filters on.</summary>
    public class PointInsertRequest
    {
        public int id { get; set; }
        public float[] vector { get; set; }
        public Dictionary<string, object> payload { get; set; }
    }

    /// <summary>Body of vector/addVectorPoints.</summary>
    public class QdrantRequestBean
    {
        public string collectionName { get; set; }
        public List<PointInsertRequest> points { get; set; }
    }
}
