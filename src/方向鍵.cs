using UnityEngine;

public class 方向鍵 : MonoBehaviour
{
    public static int role_x, role_y;
    public static int save_switch = 0;
    public static bool isHaveClone = false;
    public static GameObject mapRoot;
}
