/*
 * Defines a one-byte custom type with static methods that turn it into a single byte and back,
 * plus delegate types that match those methods.
 */
using UnityEngine;
using Photon;//pun network library


public class CustomTy : Photon.MonoBehaviour
{
	public delegate object DeserializeMethod(byte[] serializedCustomObject);
	
	public delegate byte[] SerializeMethod(object customObject);
	
	public class MyCustomType
	{
		public byte Id {
			get;
			set;
		}
		
		public static object Deserialize(byte[] data)
		{
			// Reads only the first byte, so {7} gives Id 7; any further bytes are ignored, and an
			// empty array throws IndexOutOfRangeException.
			return new MyCustomType() { Id = data[0] };
		}
		
		public static byte[] Serialize(object customType)
		{
			MyCustomType c = (MyCustomType)customType;
			return new byte[] { c.Id };
		}
	}
	void Start()
	{
		
	}
}
