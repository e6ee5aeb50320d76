/*
 * Turns objects into bytes or strings and back into a requested type.
 */
namespace Coredian.Data.Serialization
{
    public interface ISerializer
    {
		byte[] Serialize(object value);
		string SerializeToString(object value);
		T Deserialize<T>(byte[] input);
		T Deserialize<T>(string input);
    }
}
