/// <summary>
/// Something that rebuilds what it shows when the items it lists have changed.
/// </summary>
public interface IHasChanged {
	void HasChanged ();
}
