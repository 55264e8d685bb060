// Stand-in for the MsgPack plug-in (MsgPack.ObjectPacker): packs objects to MessagePack bytes and
// back, handing on to the MessagePack NuGet package with its contractless resolver, so that plain
// classes serialize without attributes (their public fields and properties, by name).
using MessagePack;
using MessagePack.Resolvers;

namespace MsgPack
{
	public class ObjectPacker
	{
		static readonly MessagePackSerializerOptions s_options = ContractlessStandardResolver.Options;

		/// <summary>Packs the object as its run-time type.</summary>
		public byte[] Pack(object o)
		{
			return MessagePackSerializer.Serialize(o == null ? typeof(object) : o.GetType(), o, s_options);
		}

		/// <summary>Packs the object as its run-time type (T when it is null).</summary>
		public byte[] Pack<T>(T o)
		{
			return MessagePackSerializer.Serialize(o == null ? typeof(T) : o.GetType(), o, s_options);
		}

		/// <summary>Reads a T from packed bytes.</summary>
		public T Unpack<T>(byte[] bytes)
		{
			return MessagePackSerializer.Deserialize<T>(bytes, s_options);
		}
	}
}
