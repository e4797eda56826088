// Replacement for Cyotek.Data.Nbt (not served by our NuGet): the compound, list and string tags,
// and a document saved as uncompressed binary NBT (big-endian), as Minecraft reads servers.dat.
using System.Text;

namespace Cyotek.Data.Nbt;

/// <summary>
/// Only string, list and compound tags exist here and documents can only be saved; Cyotek.Data.Nbt
/// has every NBT tag type and also loads documents.
/// </summary>
public abstract class Tag
{
    protected Tag(string name)
    {
        Name = name;
    }

    public string Name { get; }

    internal abstract byte Id { get; }

    internal abstract void WritePayload(Stream stream);

    internal void Write(Stream stream)
    {
        stream.WriteByte(Id);
        WriteString(stream, Name);
        WritePayload(stream);
    }

    internal static void WriteBigEndian(Stream stream, int value, int byteCount)
    {
        for (int shift = (byteCount - 1) * 8; shift >= 0; shift -= 8)
            stream.WriteByte((byte)(value >> shift));
    }

    internal static void WriteString(Stream stream, string value)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(value);
        WriteBigEndian(stream, bytes.Length, 2);
        stream.Write(bytes);
    }
}

public class TagString : Tag
{
    public TagString(string name, string value) : base(name)
    {
        Value = value;
    }

    public string Value { get; }

    internal override byte Id => 8;

    internal override void WritePayload(Stream stream) => WriteString(stream, Value);
}

public class TagList : Tag
{
    public TagList(string name) : base(name)
    {
    }

    public List<Tag> Value { get; } = new List<Tag>();

    internal override byte Id => 9;

    internal override void WritePayload(Stream stream)
    {
        stream.WriteByte(Value.Count == 0 ? (byte)0 : Value[0].Id);
        WriteBigEndian(stream, Value.Count, 4);
        foreach (Tag tag in Value)
            tag.WritePayload(stream);
    }
}

public class TagCompound : Tag
{
    public TagCompound(string name) : base(name)
    {
    }

    public List<Tag> Value { get; } = new List<Tag>();

    internal override byte Id => 10;

    internal override void WritePayload(Stream stream)
    {
        foreach (Tag tag in Value)
            tag.Write(stream);
        stream.WriteByte(0);
    }
}

public class NbtDocument
{
    public NbtDocument(TagCompound documentRoot)
    {
        DocumentRoot = documentRoot;
    }

    public TagCompound DocumentRoot { get; }

    public void Save(string fileName)
    {
        using var stream = File.Create(fileName);
        DocumentRoot.Write(stream);
    }
}
