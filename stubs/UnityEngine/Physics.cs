// Stand-in for the Unity engine, not Unity's code: sphere colliders on a ground plane at y = 0, cameras,
// canvases and lights.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // Every collider is a sphere round its object's position.
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
    }

    public class CharacterController : Collider
    {
        float fall;
        public bool isGrounded { get; private set; }

        // Never below the ground; a trigger newly met hears OnTriggerEnter, and so does this object.
        public void Move(Vector3 motion)
        {
            var before = Physics.Triggers(this);
            var p = transform.position + motion;
            isGrounded = p.y <= 0;
            transform.position = new Vector3(p.x, Math.Max(p.y, 0), p.z);
            foreach (var trigger in Physics.Triggers(this).Except(before))
            {
                Engine.SendAll(gameObject, "OnTriggerEnter", trigger);
                Engine.SendAll(trigger.gameObject, "OnTriggerEnter", this);
            }
        }

        // Speed per second; its y is ignored and gravity pulls instead.
        public bool SimpleMove(Vector3 speed)
        {
            fall = isGrounded ? 0 : fall - 9.81f * Time.deltaTime;
            Move(new Vector3(speed.x, fall, speed.z) * Time.deltaTime);
            return isGrounded;
        }
    }

    public static class Physics
    {
        static IEnumerable<Collider> All => Engine.Live.SelectMany(g => g.components.OfType<Collider>());

        static bool Meets(Collider c, Vector3 position, float radius) =>
            Vector3.Distance(c.transform.position, position) <= c.radius + radius;

        internal static List<Collider> Triggers(CharacterController mover) => All.Where(c =>
            c.isTrigger && c.gameObject != mover.gameObject && Meets(c, mover.transform.position, mover.radius)).ToList();

        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            All.Where(c => Meets(c, position, radius)).ToArray();

        // The nearest sphere the ray enters; one the ray starts in is not hit.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            foreach (var c in All)
            {
                var toCentre = c.transform.position - ray.origin;
                var along = Vector3.Dot(toCentre, ray.direction);
                var miss = Vector3.Dot(toCentre, toCentre) - along * along;
                if (toCentre.magnitude <= c.radius || along < 0 || miss > c.radius * c.radius)
                    continue;
                var distance = along - MathF.Sqrt(c.radius * c.radius - miss);
                if (distance <= maxDistance && (hitInfo.collider is null || distance < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = c, distance = distance };
            }

            return hitInfo.collider is not null;
        }
    }

    public class Camera : Component
    {
        public float fieldOfView = 60;

        public Ray ScreenPointToRay(Vector3 pos)
        {
            var perPixel = MathF.Tan(fieldOfView * MathF.PI / 360) / (Screen.height / 2f);
            return new Ray(transform.position, transform.rotation *
                new Vector3((pos.x - Screen.width / 2f) * perPixel, (pos.y - Screen.height / 2f) * perPixel, 1));
        }
    }

    public enum RenderMode
    {
        ScreenSpaceOverlay,
        WorldSpace
    }

    // An overlay canvas is held at the screen's centre, so its children are in screen pixels.
    public class Canvas : Component
    {
        public RenderMode renderMode;
    }

    public class Light : Component
    {
    }
}
