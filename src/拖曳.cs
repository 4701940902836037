/*
 * Lets a description panel be dragged and closed. Pressing brings it to the front and records the
 * object-to-cursor offset, dragging keeps that offset, and btn hides the panel and returns it to
 * its local origin.
 */
using UnityEngine;

public class 拖曳 : MonoBehaviour
{

    Vector3 offset;
    public GameObject Description;//人物說明相關
   

    public void OnMouseDown()//人物說明拖曳
    {
        Description.transform.SetAsLastSibling();
        // Keeping this offset stops the object from jumping under the cursor when a drag starts.
        offset = this.gameObject.transform.position - Camera.main.ScreenToWorldPoint(
      new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
    }
    public void OnMouseDrag()//人物說明拖曳
    {
        Vector3 newPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);

        transform.position = Camera.main.ScreenToWorldPoint(newPos) + offset;
    }
    //說明視窗-結束按鈕
    public void btn()//人物說明的X按鈕
    {

        Description.SetActive(false);
        Description.transform.localPosition = new Vector3(0f, 0f, 0f);    
    }
}
