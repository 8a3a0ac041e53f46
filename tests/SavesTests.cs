/*
 * Checks VelteriaSerializer on VelteriaSaves through memory streams. A round trip keeps the
 * entries and their order, writing an entry whose runtime type is a subclass of PlayerSaveData
 * throws, and unknown field numbers in the input are skipped on reading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using VelteriaSaves;
using Xunit;

public class SavesTests {
	/// <summary>
	/// Only gives an entry a runtime type other than PlayerSaveData.
	/// </summary>
	class MorePlayerSaveData : PlayerSaveData { }

	static VelteriaSaves.VelteriaSaves Read(byte[] bytes) {
		return (VelteriaSaves.VelteriaSaves)new VelteriaSerializer().Deserialize(new MemoryStream(bytes), null, typeof(VelteriaSaves.VelteriaSaves));
	}

	[Fact]
	public void SavesRoundTrip() {
		MemoryStream stream = new MemoryStream();
		new VelteriaSerializer().Serialize(stream, new VelteriaSaves.VelteriaSaves { saves = new List<PlayerSaveData> {
			new PlayerSaveData { name = "plMoney", value = "1500" }, new PlayerSaveData { name = "level", value = "3" } } });
		VelteriaSaves.VelteriaSaves read = Read(stream.ToArray());
		// Joining name and value checks both fields and the entry order in one assertion.
		Assert.Equal(new[] { "plMoney=1500", "level=3" }, read.saves.ConvertAll(s => s.name + "=" + s.value));
	}

	[Fact]
	public void SubclassOfAnEntryIsRefused() {
		VelteriaSaves.VelteriaSaves saves = new VelteriaSaves.VelteriaSaves { saves = new List<PlayerSaveData> { new MorePlayerSaveData { name = "a" } } };
		Assert.Throws<InvalidOperationException>(() => new VelteriaSerializer().Serialize(new MemoryStream(), saves));
	}

	[Fact]
	public void UnknownFieldNumbersAreSkipped() {
		// Field 5 (varint 7) on the saves; one entry: name "a", unknown field 3 (varint 1), value "b".
		byte[] bytes = { 0x28, 0x07, 0x0A, 0x08, 0x0A, 0x01, (byte)'a', 0x18, 0x01, 0x12, 0x01, (byte)'b' };
		// Single also shows that the skipped field neither split the entry nor added another one.
		PlayerSaveData entry = Assert.Single(Read(bytes).saves);
		Assert.Equal("a", entry.name);
		Assert.Equal("b", entry.value);
	}
}
