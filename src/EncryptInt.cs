/// <summary>
/// An int kept masked in memory: the stored bits are the number xor a key made with it.
/// </summary>
public struct EncryptInt
{
	int _key;
	int _masked;

	EncryptInt(int value)
	{
		_key = unchecked(value * 1103515245 + 12345);
		_masked = value ^ _key;
	}

	public static implicit operator EncryptInt(int value)
	{
		return new EncryptInt(value);
	}

	public static implicit operator int(EncryptInt value)
	{
		return value._masked ^ value._key;
	}

	public override string ToString()
	{
		return ((int)this).ToString();
	}
}
