// Stand-in for the Unity engine's sprites, camera and 2D colliders (not the engine itself): nothing
// is rendered; the host prints which sprites are drawn where.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Vector2 size;

        public Sprite(string name, float width, float height)
        {
            this.name = name;
            size = new Vector2(width, height);
        }
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);

        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.localScale;
                return new Bounds { size = sprite == null ? Vector3.zero : new Vector3(sprite.size.x * s.x, sprite.size.y * s.y, 0) };
            }
        }
    }

    // An orthographic camera looking along +z at a screen of 720 x 1280 pixels.
    public class Camera : Behaviour
    {
        public static Camera main;
        public float orthographicSize = 5.0f;

        public const float c_width = 720.0f, c_height = 1280.0f;

        public Camera()
        {
            // Unity picks the first enabled camera tagged MainCamera; here the first camera
            // constructed wins.
            if (main == null) main = this;
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = orthographicSize * 2.0f / c_height;
            Vector3 c = transform.position;
            // Returns p.z as the world z; Unity treats p.z as the distance from the camera.
            return new Vector3(c.x + (p.x - c_width / 2) * unit, c.y + (p.y - c_height / 2) * unit, p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            float unit = orthographicSize * 2.0f / c_height;
            Vector3 c = transform.position;
            return new Vector3(c_width / 2 + (p.x - c.x) / unit, c_height / 2 + (p.y - c.y) / unit, p.z);
        }
    }

    public abstract class Collider2D : Behaviour
    {
        internal abstract bool Contains(float dx, float dy);
    }

    // Centred on its object, its size scaled with it.
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override bool Contains(float dx, float dy)
        {
            Vector3 s = transform.localScale;
            return System.Math.Abs(dx) <= size.x * s.x / 2 && System.Math.Abs(dy) <= size.y * s.y / 2;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override bool Contains(float dx, float dy)
        {
            // Scaled by x only; Unity uses the larger of the x and y scales.
            float r = radius * transform.localScale.x;
            return dx * dx + dy * dy <= r * r;
        }
    }

    public static class Physics2D
    {
        // The enabled colliders of active objects that hold the point.
        public static Collider2D[] OverlapPointAll(Vector2 point)
        {
            var hits = new List<Collider2D>();
            foreach (GameObject go in Engine.s_objects)
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.m_components)
                    if (c is Collider2D col && col.enabled && col.Contains(point.x - go.transform.position.x, point.y - go.transform.position.y)) hits.Add(col);
            }
            return hits.ToArray();
        }
    }
}
