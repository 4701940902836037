using UnityEngine;
using UnityEngine.SceneManagement;

public class over : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Back()
    {
        SceneManager.LoadScene("起始畫面");
        方向鍵.isHaveClone = false;
        Destroy(方向鍵.mapRoot);
    }
}
