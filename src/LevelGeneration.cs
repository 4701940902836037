using UnityEngine;

public class LevelGeneration : MonoBehaviour
{
    public static int numberOfRooms = 40;
}
