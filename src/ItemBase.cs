/*
 * Base component holding an item's type, id and speed. GetInfor packs these and the current
 * position into a SaveInfor, and SetInfor restores them.
 */
using UnityEngine;

public class ItemBase : MonoBehaviour {
    public string Type;
    public int Id;
    public float speedrun;

    public SaveInfor GetInfor()
    {
        return new SaveInfor
        {
            Id = this.Id,
            Type = this.Type,
            speedrun = speedrun,
            ToDo = Exten.MyString(this.transform.position)
        };
    }
    public void SetInfor(SaveInfor item)
    {
        this.Id = item.Id;
        this.Type = item.Type;
        this.speedrun = item.speedrun;
        // The position travels as a string: Exten.MyString writes it and Exten.MyVector3 reads it
        // back.
        this.transform.position= Exten.MyVector3(item.ToDo);
    }

}
