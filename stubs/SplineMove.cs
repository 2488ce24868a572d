// Stand-in for Simple Waypoint System's mover (SWS.splineMove): StartMove builds a DOTween-style
// tween along the waypoints set on it, its duration the path length over speed. Whenever the tween
// applies a position it places the object on the path, facing along it.
using System.Linq;
using DG.Tweening;
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public Transform[] waypoints;
        public float speed = 5;
        public Tweener tween;

        public void StartMove()
        {
            Vector3[] points = waypoints.Select(w => w.position).ToArray();
            float length = 0;
            for (int i = 1; i < points.Length; i++) length += Vector3.Distance(points[i - 1], points[i]);
            tween = DOTween.Add(new Tweener { target = this, duration = length / speed, ease = Ease.Linear, apply = (p, loop) => Place(points, p * length) });
            tween.fullPosition = 0;
        }

        void Place(Vector3[] points, float distance)
        {
            for (int i = 1; i < points.Length; i++)
            {
                float segment = Vector3.Distance(points[i - 1], points[i]);
                if (distance <= segment || i == points.Length - 1)
                {
                    transform.position = Vector3.Lerp(points[i - 1], points[i], segment > 0 ? distance / segment : 1);
                    transform.rotation = Quaternion.LookRotation(points[i] - points[i - 1]);
                    return;
                }
                distance -= segment;
            }
        }

        public void Pause() { tween.playing = false; }
        public void Resume() { tween.playing = !tween.Complete; }
    }
}
