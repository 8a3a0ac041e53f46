/// <summary>
/// Converts a save container holding a list of player entries to and from the protobuf wire format.
/// GetKeyImpl maps a type to a key through knownTypes, and Serialize and Deserialize use that key
/// to pick a typed Write or Read. The container writes each entry as field 1, a length-delimited
/// sub-message, and the entry Write puts name in field 1 and value in field 2. The Read methods
/// mirror this: they loop over field headers, create the target object the first time any field
/// arrives, and skip fields they do not handle.
/// </summary>
public sealed class VelteriaSerializer : ProtoBuf.Meta.TypeModel {
    static void Write(VelteriaSaves.VelteriaSaves value, ProtoBuf.ProtoWriter writer) {
        // Only the exact type is accepted, so a subclass throws rather than being written without
        // the fields this method does not know about.
        if (value.GetType() != typeof(VelteriaSaves.VelteriaSaves)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(VelteriaSaves.VelteriaSaves), value.GetType());
        }
        System.Collections.Generic.List<VelteriaSaves.PlayerSaveData> saves = value.saves;
        // A null list writes nothing, and so does an empty one, so neither reads back as null; the
        // list is whatever the constructor sets.
        if (saves != null) {
            foreach (VelteriaSaves.PlayerSaveData item in saves) {
                // Each entry is its own field-1 record. For two saves the output is two field-1
                // headers, each followed by a length-prefixed sub-message that the token from
                // StartSubItem closes.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
    static VelteriaSaves.VelteriaSaves Read(VelteriaSaves.VelteriaSaves value, ProtoBuf.ProtoReader reader) {
        int num;
        // A header of 0 ends the loop, which happens at the end of the stream or of the enclosing
        // sub-message.
        while ((num = reader.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    // The object is created lazily, so a value passed in by the caller is filled
                    // in place instead of being replaced.
                    if (object.ReferenceEquals(value, null)) {
                        VelteriaSaves.VelteriaSaves new_object = new VelteriaSaves.VelteriaSaves();
                        ProtoBuf.ProtoReader.NoteObject(new_object, reader);
                        value = new_object;
                    }
                    System.Collections.Generic.List<VelteriaSaves.PlayerSaveData> saves = value.saves;
                    // list keeps the original reference so the code can tell whether a new list
                    // had to be made and must be stored back.
                    System.Collections.Generic.List<VelteriaSaves.PlayerSaveData> list = saves;
                    if (saves == null) {
                        saves = new System.Collections.Generic.List<VelteriaSaves.PlayerSaveData>();
                    }
                    int fieldNumber = reader.FieldNumber;
                    // Consecutive field-1 records are read in one pass. TryReadFieldHeader
                    // consumes the next header only when it is field 1 again and otherwise leaves
                    // it for the outer while loop. Entries are appended, so reading into an object
                    // that already has saves keeps the old ones.
                    do {
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Passing null makes the entry Read build a fresh PlayerSaveData for every
                        // record.
                        VelteriaSaves.PlayerSaveData new_item = Read((VelteriaSaves.PlayerSaveData) null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        saves.Add(new_item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    if (list != saves) {
                        value.saves = saves;
                    }
                    break;
                default:
                    // Unknown fields still force the object to exist before SkipField drops their
                    // data, so data carrying extra fields still reads.
                    if (object.ReferenceEquals(value, null)) {
                        VelteriaSaves.VelteriaSaves new_object = new VelteriaSaves.VelteriaSaves();
                        ProtoBuf.ProtoReader.NoteObject(new_object, reader);
                        value = new_object;
                    }
                    reader.SkipField();
                    break;
            }
        }
        // An empty message has no headers, so this is the only place an object gets made; Read
        // therefore never returns null.
        if (object.ReferenceEquals(value, null)) {
            VelteriaSaves.VelteriaSaves new_object = new VelteriaSaves.VelteriaSaves();
            ProtoBuf.ProtoReader.NoteObject(new_object, reader);
            value = new_object;
        }
        return value;
    }
    static void Write(VelteriaSaves.PlayerSaveData value, ProtoBuf.ProtoWriter writer) {
        if (value.GetType() != typeof(VelteriaSaves.PlayerSaveData)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(VelteriaSaves.PlayerSaveData), value.GetType());
        }
        string name = value.name;
        if (name != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        string data = value.value;
        if (data != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(data, writer);
        }
    }
    static VelteriaSaves.PlayerSaveData Read(VelteriaSaves.PlayerSaveData value, ProtoBuf.ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    if (object.ReferenceEquals(value, null)) {
                        VelteriaSaves.PlayerSaveData new_object = new VelteriaSaves.PlayerSaveData();
                        ProtoBuf.ProtoReader.NoteObject(new_object, reader);
                        value = new_object;
                    }
                    // The null check keeps the current name if the reader yields null.
                    string name = reader.ReadString();
                    if (name != null) {
                        value.name = name;
                    }
                    break;
                case 2:
                    if (object.ReferenceEquals(value, null)) {
                        VelteriaSaves.PlayerSaveData new_object = new VelteriaSaves.PlayerSaveData();
                        ProtoBuf.ProtoReader.NoteObject(new_object, reader);
                        value = new_object;
                    }
                    string data = reader.ReadString();
                    if (data != null) {
                        value.value = data;
                    }
                    break;
                default:
                    if (object.ReferenceEquals(value, null)) {
                        VelteriaSaves.PlayerSaveData new_object = new VelteriaSaves.PlayerSaveData();
                        ProtoBuf.ProtoReader.NoteObject(new_object, reader);
                        value = new_object;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (object.ReferenceEquals(value, null)) {
            VelteriaSaves.PlayerSaveData new_object = new VelteriaSaves.PlayerSaveData();
            ProtoBuf.ProtoReader.NoteObject(new_object, reader);
            value = new_object;
        }
        return value;
    }
    /// <summary>
    /// A type missing from knownTypes gets -1, which matches no case in Serialize or Deserialize.
    /// </summary>
    protected override int GetKeyImpl(System.Type type) {
        return System.Array.IndexOf(knownTypes, type);
    }
    /// <summary>
    /// Keys come from GetKeyImpl; any key other than 0 or 1 writes nothing.
    /// </summary>
    protected override void Serialize(int key, object value, ProtoBuf.ProtoWriter writer) {
        switch (key) {
            case 0:
                Write((VelteriaSaves.VelteriaSaves) value, writer);
                break;
            case 1:
                Write((VelteriaSaves.PlayerSaveData) value, writer);
                break;
        }
    }
    protected override object Deserialize(int key, object value, ProtoBuf.ProtoReader reader) {
        switch (key) {
            case 0:
                return Read((VelteriaSaves.VelteriaSaves) value, reader);
            case 1:
                return Read((VelteriaSaves.PlayerSaveData) value, reader);
            // Unknown keys return null without reading, leaving the reader where it was.
            default:
                return null;
        }
    }
    /// <summary>
    /// Order fixes the keys: index 0 is VelteriaSaves, index 1 is PlayerSaveData, matching the
    /// cases in Serialize and Deserialize, so reordering or inserting types changes which method
    /// handles which key.
    /// </summary>
    static readonly System.Type[] knownTypes = new System.Type[] {typeof(VelteriaSaves.VelteriaSaves), typeof(VelteriaSaves.PlayerSaveData)};
}
