/*
 * Lets a type write itself to a JSON string and read itself back.
 */
using UnityEngine;

namespace Coredian.Data.Serialization
{
    public interface ICustomJsonSerialization
    {
		string SerializeToJson();
		void DeserializeFromJson(string data);
    }
}
