using UnityEngine;

public class dice : MonoBehaviour {

    public bool isOpenState = false;    //BOOL변수
    float angle = 0;   //각도
    public float maxScale = 1;

    void Update()
    {
        if (isOpenState)
        {
            // One half sine cycle takes 36 frames at 5 degrees per frame.
            angle += 5;    //5도씩 증가 
            if (angle > 180)    //Angle이 180도 이상이면
            {
                angle %= 180;  //제거 
                // After the first full pulse the base scale stays at 3 for good, including when
                // the pulse is turned off.
                maxScale = 3;
            }

            float scale = Mathf.Sin(angle * Mathf.Deg2Rad) * 0.4f;  //Sine 사용하여 0 ~ 0.4 사이로 변경
            // The factor runs from 0.8 to 1.2 of maxScale, e.g. 2.4 to 3.6 once maxScale is 3.
            this.transform.localScale = new Vector3((scale + 0.8f)*maxScale, (scale + 0.8f) * maxScale, (scale + 0.8f) * maxScale); //스케일 값 변경하여 커지고 작아지게 설정

        }
        else
        {
            angle = 0;  //초기화
            this.transform.localScale = new Vector3(maxScale, maxScale, maxScale);  //스케일 원상태로 
        }
    }
	
}
