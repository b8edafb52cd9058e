/*
 * Shows a health bar at a fixed screen spot and the object's name in yellow above its on-screen
 * position, taking the health value from the player logic every frame.
 */
using UnityEngine;



public class BloodScript : MonoBehaviour
{
    //摄像机
    private Camera camera;
    //hero
    public string name;
    private GameObject hero;
    private float npcHeight;   // 确定血条高度	
    //血条
    public Texture2D blood_red;
    public Texture2D blood_black;
    //总血量  当前血量
    public int HP = 100;
    public int TotalHP = 100;
    //红条
    public float rec_x = 50.0f;
    public float rec_y = 70.0f;

    public float xishu = 0.8f;
    // Use this for initialization
    void Start()
    {
        hero = GameObject.FindGameObjectWithTag("Player");
        camera = Camera.main;
    }

    // Update is called once per frame
    void Update()
    {

        // HP is overwritten each frame, so the bar follows the shared player state.
        HP = PlayerLogic.mInstance.blood;
    }

    /// <summary>
    /// Bar width uses integer math before scaling: a 200-pixel texture at 45 of 100 HP gives
    /// 200*45/100 = 90, times 0.8 = 72 pixels.
    /// </summary>
    void OnGUI()
    {
        //显示范围

        Vector3 worldPosition = new Vector3(transform.position.x, transform.position.y + npcHeight, transform.position.z);
        Vector2 position = camera.WorldToScreenPoint(worldPosition);
        // GUI coordinates start at the top and screen points at the bottom, so y is flipped.
        position = new Vector2(position.x, Screen.height - position.y);
        //红的血量 长度 


        Vector2 size = GUI.skin.label.CalcSize(new GUIContent(blood_red));


        // 计算此时Player的血量在血条内的长度     血条总长 * 当前血量 / 总血量
        float currBlood = blood_red.width * HP / TotalHP * xishu;
        //背景 黑条		    
        GUI.DrawTexture(new Rect(rec_x, rec_y, size.x * xishu, size.y), blood_black);
        //红条
        GUI.DrawTexture(new Rect(rec_x, rec_y, currBlood, size.y), blood_red);
        //绘制一个Label 显示名称  		

        Vector2 nameSize = GUI.skin.label.CalcSize(new GUIContent(name));
        GUI.color = Color.yellow;
        // The label is centred on the projected point and raised by the name height plus the bar
        // height.
        GUI.Label(new Rect(position.x - nameSize.x / 2, position.y - nameSize.y - size.y, nameSize.x, nameSize.y), name);

    }


    void OnMouseDrag()
    {
    }

    void OnMouseDown()
    {
        Debug.Log("鼠标按下时");

        // A click takes 5 HP only while HP is positive.
        if (HP > 0)
        {
            HP -= 5;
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
