/*
 * Each frame the object turns to face the object tagged "Player", and OnGUI draws an HP bar with a
 * yellow name label above it at a screen point projected from npcHeight above its position. Each
 * mouse click on the object takes 5 HP while HP is above zero.
 */
using UnityEngine;

public class NPC : MonoBehaviour {
	private Camera camera;
	// NPC名字
	public string name;
	private GameObject hero;
	private float npcHeight;
	public Texture2D blood_red;
	public Texture2D blood_black;
	public int HP = 100;
	public int TotalHP = 100;
	void Start()
	{
		hero = GameObject.FindGameObjectWithTag( "Player" );
		camera = Camera.main;
		float height = collider.bounds.size.y;
		float scaleY = transform.localScale.y;
		// Height above the pivot at which the bar is drawn: the collider's bounds height
		// multiplied by the local Y scale.
		npcHeight = height * scaleY;
	}
	// Update is called once per frame
	void Update () {
		this.transform.LookAt(hero.transform);
	}
	void OnGUI()
	{
		//model头顶为参考点创建一个三维坐标点
		Vector3 tmpvctor = new Vector3(transform.position.x,transform.position.y+npcHeight,transform.position.z);
		// 将三维坐标转为屏幕上的二维坐标
		Vector2 vector = camera.WorldToScreenPoint(tmpvctor);
		//二维屏幕坐标转为OnGUI坐标
		vector = new Vector2(vector.x, Screen.height - vector.y);
		// The red texture's label size sets both bars' size; black is drawn at full width, then
		// red over it at a scaled width.
		Vector2 size = GUI.skin.label.CalcSize(new GUIContent(blood_red));
		// Multiplies before the integer division, so with a 100-pixel texture, HP 45 and TotalHP
		// 100 this gives 4500 / 100 = 45 pixels.
		int redWidth = blood_red.width * HP / TotalHP;
		//绘制HP条背景
		GUI.DrawTexture(new Rect(vector.x - size.x / 2,vector.y - size.y ,size.x, size.y), blood_black);
		//绘制红色HP条
		GUI.DrawTexture(new Rect(vector.x - size.x / 2,vector.y - size.y ,redWidth, size.y), blood_red);
		//绘制NPC名称
		Vector2 size2 = GUI.skin.label.CalcSize(new GUIContent(name));
		GUI.color = Color.yellow;
		// Sits above the bar, raised by the bar height plus the label height.
		GUI.Label(new Rect(vector.x - size2.x / 2,vector.y - size2.y - size.y, size2.x, size2.y), name);
	}
	void OnMouseDrag()
	{
	}
	
	void OnMouseDown()
	{
		Debug.Log("鼠标按下时");
		// Only clicks made while HP is above zero subtract anything.
		if(HP > 0)
		{
		HP-=5;
		}
	}
	
	void OnMouseUp()
	{
	}
	
	void OnMouseEnter()
	{
	}
	void OnMouseExit()
	{
	}
	void OnMouseOver()
	{
	}
}
