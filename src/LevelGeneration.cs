using UnityEngine;

/// <summary>
/// Builds a new floor when 遊戲畫面 opens with 資料存檔.execution 1: numberOfRooms rooms on the
/// 32 × 12 grid, each placed next to a room placed before, so every room can be reached. It then
/// sets execution to 2, and 進階地圖載入 types the rooms.
/// </summary>
public class LevelGeneration : MonoBehaviour
{
    public static int numberOfRooms = 40;//每層樓房間數

    //房間圖
    public Sprite Room_picture;
    //房間間距
    float Room_spacing = 0.5f;

    void Start()
    {
        if (資料存檔.execution == 1)
        {
            資料存檔.Map_x = 32;
            資料存檔.Map_y = 12;
            資料存檔.Map_size = new int[資料存檔.Map_x, 資料存檔.Map_y];
            資料存檔.Map_type = new int[資料存檔.Map_x, 資料存檔.Map_y];
            資料存檔.Map_Points = new Vector3[資料存檔.Map_x, 資料存檔.Map_y];
            資料存檔.Map_mapper = new SpriteRenderer[資料存檔.Map_x, 資料存檔.Map_y];
            資料存檔.x_y = new int[2, numberOfRooms];
            資料存檔.MapSpriteSelector_n = 0;

            //第一間房在地圖中央
            Room(資料存檔.Map_x / 2, 資料存檔.Map_y / 2);
            // Each pass picks a placed room and a side; the cell there becomes a room if it is on
            // the grid and still empty, so every room touches one placed before it.
            while (資料存檔.MapSpriteSelector_n < numberOfRooms)
            {
                int n = Random.Range(0, 資料存檔.MapSpriteSelector_n);
                int x = 資料存檔.x_y[0, n];
                int y = 資料存檔.x_y[1, n];
                switch (Random.Range(0, 4))
                {
                    case 0: y++; break;//上
                    case 1: y--; break;//下
                    case 2: x--; break;//左
                    case 3: x++; break;//右
                }
                if (x >= 0 && x < 資料存檔.Map_x && y >= 0 && y < 資料存檔.Map_y && 資料存檔.Map_size[x, y] == 0)
                {
                    Room(x, y);
                }
            }
            // Map_type holds the sides a room opens to: 1 up, 2 down, 4 left, 8 right. Every room
            // has a neighbour, so it is never 0. 方向鍵 moves only through these openings.
            for (int n = 0; n < numberOfRooms; n++)
            {
                int x = 資料存檔.x_y[0, n];
                int y = 資料存檔.x_y[1, n];
                資料存檔.Map_type[x, y] = (Have_room(x, y + 1) ? 1 : 0) + (Have_room(x, y - 1) ? 2 : 0)
                    + (Have_room(x - 1, y) ? 4 : 0) + (Have_room(x + 1, y) ? 8 : 0);
            }
            資料存檔.execution = 2;//房間已放好，交給進階地圖載入
        }
    }

    /// <summary>
    /// Places one room: its sprite object under 方向鍵.mapRoot at the cell's point, and the cell's
    /// entries in 資料存檔.
    /// </summary>
    void Room(int x, int y)
    {
        GameObject room = new GameObject("Room" + 資料存檔.MapSpriteSelector_n);
        room.transform.SetParent(方向鍵.mapRoot.transform);
        room.transform.position = new Vector3((x - 資料存檔.Map_x / 2) * Room_spacing, (y - 資料存檔.Map_y / 2) * Room_spacing, 0);
        SpriteRenderer mapper = room.AddComponent<SpriteRenderer>();
        mapper.sprite = Room_picture;

        資料存檔.Map_mapper[x, y] = mapper;
        資料存檔.Map_Points[x, y] = room.transform.position;
        資料存檔.Map_size[x, y] = 1;//房間尚未配置種類
        資料存檔.x_y[0, 資料存檔.MapSpriteSelector_n] = x;
        資料存檔.x_y[1, 資料存檔.MapSpriteSelector_n] = y;
        資料存檔.MapSpriteSelector_n++;
    }

    //格子上是否有房間
    bool Have_room(int x, int y)
    {
        return x >= 0 && x < 資料存檔.Map_x && y >= 0 && y < 資料存檔.Map_y && 資料存檔.Map_size[x, y] != 0;
    }
}
