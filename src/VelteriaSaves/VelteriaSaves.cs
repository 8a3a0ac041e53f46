/*
 * Protobuf-serializable save container holding a list of name/value string pairs.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace VelteriaSaves
{
	[ProtoContract]
	public class VelteriaSaves
	{
		[ProtoMember(1)]
        public List<PlayerSaveData> saves;
    }

    [ProtoContract]
    public class PlayerSaveData
    {
        /// <summary>
        /// Field numbers, not member names, identify data on the wire, so renumbering breaks
        /// reading existing saves.
        /// </summary>
        [ProtoMember(1)]
        public string name;
        [ProtoMember(2)]
        public string value;
    }
}
