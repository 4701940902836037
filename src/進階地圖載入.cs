/*
 * Finishes a generated floor map once every room sprite has been placed. It picks the up-stairs,
 * down-stairs, boss and paper cells, spawns the player marker on the up-stairs, then rolls a type
 * for each remaining room cell. Each choice is stored twice: as a code in 資料存檔.Map_size and as a
 * color on the matching 資料存檔.Map_mapper image. The work is gated by 資料存檔.execution, running only
 * at 2 and setting 3 afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class 進階地圖載入 : MonoBehaviour
{
    public Transform canvas;

    //角色圖
    public GameObject Character;
    //角色
    public static GameObject CharacterImage;

    //房間格子號碼X
    int x;
    //房間格子號碼Y
    int y;
    //廳房物件
    int Room_type;


    //上樓梯格子
    Color UP_stairs_Color_light_green = new Color32(0, 255, 0, 255);
    //下樓梯格子
    Color DOWN_stairs_Color_dark_green = new Color32(0, 85, 0, 1);

    //空房
    Color Safety_room_Color_white = new Color32(255, 255, 255, 1);
    //怪物房
    Color Monster_room_Color_light_red = new Color32(255, 90, 90, 1);
    //陷阱房
    Color Trap_room_Color_yellow = new Color32(255, 255, 0, 1);
    //商店房
    Color Fountain_room_Color_blue = new Color32(0, 0, 255, 1);
    //特殊房間
    Color Special_Event_Color_light_blue = new Color32(0, 255, 255, 1);

    //Boss房間
    Color BOSS_room_Color_red = new Color32(255, 0, 0, 1);
    //紙
    Color Paper_room_Color_orange = new Color32(255, 150, 0, 1);

    void Start()
    {
        if (資料存檔.execution == 2)
        {
            資料存檔.Room_Whether_explore = new int[資料存檔.Map_x, 資料存檔.Map_y];
            // If the sprite count has not reached LevelGeneration.numberOfRooms, the explore grid
            // is still reallocated above, but no rooms are assigned and execution stays at 2.
            if (資料存檔.MapSpriteSelector_n == LevelGeneration.numberOfRooms)
            {
                Room_stairs();//房間楼梯
                Room_configuration_enactment();//房間配置
                資料存檔.execution = 3;
            }
        }
    }

    void Room_stairs()
    {

        //隨機生成上樓梯
        do
        {
            // Rejection sampling: Random.Range with ints excludes the upper bound, so x is 0–31
            // and y is 0–11. A cell is accepted only if its code is still 1 and its type is
            // nonzero, and each accepted cell gets a new code, so the four draws never land on the
            // same cell. The loop ends only once such a cell is drawn.
            x = Random.Range(0, 32);
            y = Random.Range(0, 12);//上樓梯座標
        } while (資料存檔.Map_size[x, y] != 1 || 資料存檔.Map_type[x, y] == 0);

        Vector3 UP_stairs = 資料存檔.Map_Points[x, y];
        // The marker is placed at the stair cell's stored point, parented under the canvas, and
        // kept in the static CharacterImage.
        CharacterImage =
            Instantiate(Character, new Vector3(UP_stairs.x, UP_stairs.y, 0),
            new Quaternion(0,0,0,0), canvas.transform);


        資料存檔.Map_mapper[x, y].color = UP_stairs_Color_light_green;
        資料存檔.Map_size[x, y] = 2; //將此地圖格子編號設為上樓梯（編號2）

        // The player's grid position starts on the up-stairs cell, which is also the first cell
        // marked explored.
        方向鍵.role_x = x;
        方向鍵.role_y = y;
        資料存檔.Room_Whether_explore[x, y] = 1;




        //隨機生成下樓梯
        do
        {
            x = Random.Range(0, 32);
            y = Random.Range(0, 12); //下樓梯座標
        } while (資料存檔.Map_size[x, y] != 1 || 資料存檔.Map_type[x, y] == 0);

        資料存檔.Map_mapper[x, y].color = DOWN_stairs_Color_dark_green;
        資料存檔.Map_size[x, y] = 3;  //將此地圖格子編號設為下個樓梯（編號3）

        //隨機生成Boss房間
        do
        {
            x = Random.Range(0, 32);
            y = Random.Range(0, 12);//Boss房間座標
        } while (資料存檔.Map_size[x, y] != 1 || 資料存檔.Map_type[x, y] == 0);

        資料存檔.Map_mapper[x, y].color = BOSS_room_Color_red;
        資料存檔.Map_size[x, y] = 4; //將此地圖格子編號設為Boss房間（編號4）

        //隨機生成遺落的紙房間
        do
        {
            x = Random.Range(0, 32);
            y = Random.Range(0, 12);//遺落的紙房間座標
        } while (資料存檔.Map_size[x, y] != 1 || 資料存檔.Map_type[x, y] == 0);

        資料存檔.Map_mapper[x, y].color = Paper_room_Color_orange;
        資料存檔.Map_size[x, y] = 5; //將此地圖格子編號設為遺落的紙房間（編號5）
    }

    void Room_configuration_enactment()
    {
        for (int I = 0; I < 資料存檔.Map_x; I++)
        {
            for (int J = 0; J < 資料存檔.Map_y; J++)
            {
                //隨機配置房間種類
                if (資料存檔.Map_size[I, J] == 1 && 資料存檔.Map_type[I, J] != 0)
                {
                    // Random.Range(1, 101) yields 1–100, so the disjoint bands give 30% safe (code
                    // 6), 35% monster (7), 20% trap (8), 10% shop (9) and 5% special (10). For
                    // example, a roll of 70 falls in 66–85 and becomes trap code 8. Only cells
                    // still at code 1 are rolled, so the stairs, boss and paper cells keep codes
                    // 2–5.
                    Room_type = Random.Range(1, 101);
                    if (Room_type >= 1 && Room_type <= 30)//安全房
                    {
                        資料存檔.Map_mapper[I, J].color = Safety_room_Color_white;
                        資料存檔.Map_size[I, J] = 6;
                    }
                    if (Room_type >= 31 && Room_type <= 65)//怪物房
                    {
                        資料存檔.Map_mapper[I, J].color = Monster_room_Color_light_red;
                        資料存檔.Map_size[I, J] = 7;
                    }
                    if (Room_type >= 66 && Room_type <= 85)//陷阱房
                    {
                        資料存檔.Map_mapper[I, J].color = Trap_room_Color_yellow;
                        資料存檔.Map_size[I, J] = 8;
                    }
                    if (Room_type >= 86 && Room_type <= 95)//商店
                    {
                        資料存檔.Map_mapper[I, J].color = Fountain_room_Color_blue;
                        資料存檔.Map_size[I, J] = 9;
                    }
                    if (Room_type >= 96 && Room_type <= 100)//特殊房間
                    {
                        資料存檔.Map_mapper[I, J].color = Special_Event_Color_light_blue;
                        資料存檔.Map_size[I, J] = 10;
                    }
                }
            }
        }
    }
}
