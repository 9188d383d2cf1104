/*
 * Static helpers that move and turn a CharacterController toward a target on the horizontal plane.
 * MoveFrame advances at most moveSpeed times deltaTime, adds Physics.gravity, turns with
 * RotateToDir and returns the horizontal distance still left. Callers compare that distance with 0
 * or an attack range. RotateToDirBurst snaps to face the target at once.
 */
using UnityEngine;

public class MoveUtil {
    public static float MoveFrame(CharacterController cc, Transform target, float moveSpeed , float turnSpeed)
    {
        Transform cctf = cc.transform;
        Vector3 dir = target.position - cctf.position;  // 이동 방향
        Vector3 flatDir = new Vector3(dir.x , 0 , dir.z) ;  // 수평 방향
        // The destination keeps the mover's own height, so the returned distance ignores height
        // differences.
        Vector3 targetPos = cctf.position + flatDir;        // 가야할 위치값 (현재 위치에 수평값 더해줌)
        // For example, a target 10 units away with speed 5 and deltaTime 0.02 gives a step of 0.1
        // and a return of 9.9. Once the target is within one step, incPos equals targetPos and the
        // return is exactly 0.
        Vector3 incPos = Vector3.MoveTowards(cctf.position, targetPos, moveSpeed * Time.deltaTime);       //이동

        // Physics.gravity is added as a fixed downward push on every call, not scaled by
        // deltaTime.
        cc.Move(incPos - cctf.position + Physics.gravity);      // 증가된 Y값으로 이동 

        RotateToDir(cctf, target, turnSpeed);
        return Vector3.Distance(incPos, targetPos);     // 이동한 위치와 도착위치 간의 거리
    }

    public static void RotateToDir(Transform self, Transform target, float turnSpeed)
    {
        Vector3 direction = target.position - self.position;
        Vector3 flatDir = new Vector3(direction.x, 0 , direction.z);
        // LookRotation needs a non-zero direction, so a target straight above or below leaves the
        // rotation unchanged.
        if (flatDir == Vector3.zero)
            return;

        // RotateTowards limits the turn to turnSpeed degrees per second.
        self.rotation = Quaternion.RotateTowards(self.rotation, Quaternion.LookRotation(flatDir), turnSpeed * Time.deltaTime);
    }

    public static void RotateToDirBurst(Transform self, Transform target)       // runspeed(rotate)
    {
        Vector3 direction = target.position - self.position;
        Vector3 flatDir = new Vector3(direction.x, 0, direction.z);
        if (flatDir == Vector3.zero)
            return;

        self.rotation = Quaternion.LookRotation(flatDir);
    }
}
