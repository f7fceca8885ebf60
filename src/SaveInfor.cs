[System.Serializable]
public class SaveInfor {
	public int Id;
	public string Type;
	public float speedrun;
	// The position, as Exten.MyString writes it.
	public string ToDo;
}
