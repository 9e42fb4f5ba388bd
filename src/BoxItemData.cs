/*
 * Holds one box item's number, name, life, soul, mana and gold, filled by the constructor or by
 * Init. Only read-only properties are exposed, so the values change only through another Init
 * call.
 */
using UnityEngine;

public class BoxItemData {
	private int number;
	private string name;

	private float life;
	private int soul;
	private int mana;
	private int gold;

	public BoxItemData() {}

	public BoxItemData(int number, string name, 
	                   float life, int soul, int mana, int gold) {
		Init(number, name, 
		     life, soul, mana, gold);
	}

	public string Name {
		get {return name;}
	}
	public float Life {
		get {return life;}
	}
	public int Soul {
		get {return soul;}
	}
	public int Mana {
		get {return mana;}
	}
	public int Gold {
		get {return gold;}
	}
	
	public void Init(int number, string name, 
	            	 float life, int soul, int mana, int gold) {
		this.number = number;
		this.name = name;

		this.life = life;
		this.soul = soul;
		this.mana = mana;
		this.gold = gold;
	}
}
