/*
 * Bobs its object by plus or minus 0.02 units around its starting height, about every 1.26
 * seconds, while following its parent's x and z; a parent is required.
 */
using UnityEngine;

public class MeshFloat : MonoBehaviour
{
    private Transform m_MeshTransform;
    private Vector3 m_Position;
    private const float Height = 0.02f;
    private float m_ActiveTime;
    private const float Speed = 5.0f;

    private float yOffset;

    private void Start()
    {
        m_MeshTransform = transform;
        yOffset = m_MeshTransform.position.y;
    }

    private void Update()
    {
        m_ActiveTime += Time.deltaTime;

        // The object stays still for its first two seconds.
        if (m_ActiveTime > 2)
        {
            m_Position.y = yOffset + Mathf.Sin(m_ActiveTime * Speed) * Height;
            m_Position.x = m_MeshTransform.parent.transform.position.x;
            m_Position.z = m_MeshTransform.parent.transform.position.z;
            m_MeshTransform.position = m_Position;
        }

    }
}
