/// <summary>
/// Team kinds: pirates, traders, police and sea beasts.
/// </summary>
public enum TeamType
{
	Pirates,
	Traders,
	Police,
    SeaBeast
}
