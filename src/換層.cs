/*
 * Clears the shared map data in 資料存檔 when a floor ends, then reloads the game scene after five
 * seconds. The grid arrays are wiped only when MapSpriteSelector_n equals
 * LevelGeneration.numberOfRooms; the x_y pairs and counters are reset every time, and execution is
 * set to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class 換層 : MonoBehaviour
{
    void Start()
    {

        if (資料存檔.MapSpriteSelector_n == LevelGeneration.numberOfRooms)
        {
            for (int i = 0; i < 資料存檔.Map_x; i++)
            {
                for (int j = 0; j < 資料存檔.Map_y; j++)
                {
                    資料存檔.Map_size[i, j] = 0;
                    資料存檔.Map_Points[i, j] = new Vector3(0, 0, 0);
                    資料存檔.Map_type[i, j] = 0;
                    資料存檔.Map_mapper[i, j] = null;
                    資料存檔.Room_Whether_explore[i, j] = 0;

                }

            }
        }


        for (int i = 0; i < 資料存檔.MapSpriteSelector_n; i++)
        {
            資料存檔.x_y[0, i] = 0;
            資料存檔.x_y[1, i] = 0;
        }

        // These resets come after the loops because the loops use MapSpriteSelector_n, Map_x and
        // Map_y as their bounds.
        資料存檔.MapSpriteSelector_n = 0;
        資料存檔.Map_x = 0;
        資料存檔.Map_y = 0;
        資料存檔.execution = 1;

        Invoke("TestFunc", 5f);
    }
    //讀取場景方法
    void TestFunc()
    {
        Debug.Log("Test");
        SceneManager.LoadScene("遊戲畫面");
    }

    // Update is called once per frame
    void Update()
    {

    }//Update
}//class
