using UnityEngine;

public class cameraFollow : MonoBehaviour
{
    public Transform target; //아바타(문대)

    public float Xsensitivity = 30; // 좌우 회전
    public float Ysensitivity = 30; // 상하 회전

    public float backwardDis = 3;  // target과 camera 사이의 거리
    public float scrollWheelSpeed = 30; // 스크롤 감도 조절

    private float x; // 좌우 회전 담당
    private float y; // 상하 회전 담당

    private Quaternion rotationEuler;
    private Vector3 camPos;

    void Start()
    {
        x = 0;
        y = 0;
    }

    /// <summary>
    /// LateUpdate reads the target's position after it has moved this frame, so the camera does not
    /// lag behind.
    /// </summary>
    void LateUpdate()   // update()가 끝난 후 실행
    {
        // backwardDis값 조절
        backwardDis -= Input.GetAxis("Mouse ScrollWheel") * scrollWheelSpeed * Time.deltaTime; // 스크롤 값 * 스크롤 감도값 * frame 당 시간
        backwardDis = Mathf.Clamp(backwardDis, 1, 10); // 최솟값, 최대값

        x += Input.GetAxis("Mouse X") * Xsensitivity * Time.deltaTime;
        y -= Input.GetAxis("Mouse Y") * Ysensitivity * Time.deltaTime;

        // 카메라 x축 회전 360도 제한
        if (x < 0) //0도보다 작으면
        {
            // Wraps the yaw back into 0..360 so it does not grow without bound.
            x += 360; // 0보다 더하기
        }
        else if (x > 360) // 0도보다 크면
        {
            x -= 360; // 0 보다 감소
        }
        y = Mathf.Clamp(y, 0, 60); // y 최솟값, y 최댓값 - 타겟 시선을 넘지 않게함


        rotationEuler = Quaternion.Euler(y, x, 0); // Quternion을 y, x, 0 쿼턴니언.오일러 = (값)
        // At x 0, y 0 and backwardDis 3, the camera sits 3 units behind the target along -z.
        camPos = rotationEuler * new Vector3(0, 0, -backwardDis) + target.position;
        // 최종 카메라 포지션 = (rotationEuler 방향* vector3.forward 전방을 바라본다) + target.position

        transform.position = camPos;
        transform.rotation = rotationEuler;
    }
}
