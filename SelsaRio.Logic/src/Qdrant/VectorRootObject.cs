/*
 * Deserialization shape for an embeddings JSON reply: the top-level object type plus a list of
 * items, each carrying its float vector and its position index, mapped through Newtonsoft
 * JsonProperty names.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SelsaRio.Logic.Qdrant
{
    public class VectorRootObject
    {
        [JsonProperty("object")]
        public string ObjectType { get; set; }

        [JsonProperty("data")]
        public List<Embedding> Data { get; set; }
    }

    public class Embedding
    {
        [JsonProperty("embedding")]
        public float[] EmbeddingValues { get; set; } // 重命名此属性以避免冲突

        [JsonProperty("index")]
        public int index { get; set; }
    }
}
