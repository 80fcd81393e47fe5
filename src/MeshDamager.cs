/*
 * Dents a vehicle's meshes on collision. OnCollisionEnter passes non-road collisions to
 * ProcessContacts, which averages one collision's qualifying contacts and adds the result, in this
 * object's local space, to running sums. Each Update, ProcessImpacts turns those sums into a
 * single averaged impact once the jittered interval has passed. Update then pushes nearby vertices
 * of every DeformMeshes entry along that impact. The push is clamped against the starting vertices
 * that InitVerticesData captures at Start. The context-menu methods rebuild DeformMeshes from
 * child MeshFilters and drop entries by name.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds one mesh's starting vertex positions, which serve as the reference for limiting how far
/// each vertex may move.
/// </summary>
public class VertexData {

    public Vector3[] permaVerts;
}

public class MeshDamager : MonoBehaviour {
    /// <summary>
    /// Entries line up by index with m_meshData, which InitVerticesData builds from this array.
    /// </summary>
    public MeshFilter[] DeformMeshes;
    public Mesh[] DeformShareMeshes;
    public float minForce = 1.0f;

    /// <summary>
    /// Scales the averaged impact velocity into the push force, together with a fixed 0.2 factor in
    /// Update.
    /// </summary>
    public float multiplier = 0.1f;

    public float minContactForce = 0.001f;

    public float multiplierScale = 1.0f;

    /// <summary>
    /// Vertices within this local distance of the impact move, with the push falling linearly to
    /// zero at the edge.
    /// </summary>
    public float deformRadius = 1.0f;


    public float deformNoise = 0.1f;
    /// <summary>
    /// Largest offset a vertex may have from its starting position, scaled by multiplierScale.
    /// </summary>
    public float maxDeform = 0.5f;
    Vector3 localImpactPosition = Vector3.zero;
    Vector3 localImpactVelocity = Vector3.zero;
    float minForceSqrMagnitude;
    float localImpactVelocitySqrMagnitude;
    bool localImpactSoftSurface;

    /// <summary>
    /// A contact counts when the dot of its relative point velocity with the contact normal is
    /// below minus this value.
    /// </summary>
    public float impactThreeshold = 0.6f;
    public float impactInterval = 0.2f;
    /// <summary>
    /// Fraction of impactInterval by which the next allowed impact time is shifted either way.
    /// </summary>
    public float impactIntervalRandom = 0.4f;
    public float impactMinSpeed = 2.0f; // to make impact if not straight angle
    bool bCanProcessCollisions;

    /// <summary>
    /// Running totals, one entry per qualifying collision, which ProcessImpacts averages and
    /// resets.
    /// </summary>
    int m_sumImpactCount;
    int m_sumImpactCountSoft;
    float m_lastImpactTime;
    Vector3 m_sumImpactPosition = Vector3.zero;
    Vector3 m_sumImpactVelocity = Vector3.zero;

    private VertexData[] m_meshData;
    private Vector3[] m_permaNodes;
    private Quaternion[] m_permaNodeAngles;

    void OnEnable() {
    }

    // Use this for initialization
    void Start() {
        InitVerticesData();
    }

    /// <summary>
    /// Reading MeshFilter.mesh gives this object its own mesh instance. The vertices captured here
    /// become the fixed reference for the deformation clamp.
    /// </summary>
    public void InitVerticesData() {
        m_meshData = new VertexData[DeformMeshes.Length];
        for (int i = 0; i < DeformMeshes.Length; i++) {
            m_meshData[i] = new VertexData();
            m_meshData[i].permaVerts = DeformMeshes[i].mesh.vertices;
        }

    }
    /// <summary>
    /// Converts the contact point and force into the mesh's local space, then pushes each vertex
    /// within deformRadius along the force. The push is scaled by a linear falloff plus random
    /// noise, then the total offset is clamped. Example: radius 1, vertex 0.25 away, local force
    /// (0,0,-0.02): falloff (1 - 0.25) / 1 = 0.75, giving (0,0,-0.015) plus noise, times
    /// multiplierScale.
    /// </summary>
    void DeformMesh(Mesh mesh, Vector3[] originalMesh, Transform localTransform, Vector3 contactPoint, Vector3 contactForce) {
        Vector3[] vertices = mesh.vertices;
        // Only vertices within deformRadius are pushed, so the falloff below never turns negative.
        float sqrRadius = deformRadius * deformRadius;
        float sqrMax = maxDeform * maxDeform * multiplierScale * multiplierScale;
        Vector3 contactPointLocalDeform = localTransform.InverseTransformPoint(contactPoint);
        Vector3 contactForceLocalDeform = localTransform.InverseTransformDirection(contactForce);
        for (int i = 0; i < vertices.Length; i++) {
            var sqrMagnitude = (contactPointLocalDeform - vertices[i]).sqrMagnitude;
            if (sqrMagnitude < sqrRadius) {
                vertices[i] += (contactForceLocalDeform * (deformRadius - Mathf.Sqrt(sqrMagnitude)) / deformRadius + UnityEngine.Random.onUnitSphere * deformNoise) * multiplierScale;
                // The clamp is measured from the starting position, so repeated hits cannot pile
                // up past maxDeform. With maxDeform 0.5 and scale 1, an offset of length 0.7 is
                // cut back to 0.5 in the same direction.
                var errMax = vertices[i] - originalMesh[i];
                if (errMax.sqrMagnitude > sqrMax) vertices[i] = originalMesh[i] + errMax.normalized * maxDeform * multiplierScale;

            }
        }
        mesh.vertices = vertices;
        // Normals and bounds are recomputed so lighting and culling follow the new shape.
        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
    }

    void OnCollisionEnter(Collision collision) {

        // Hits against objects on the RoadCollision layer never deform the mesh.
        if (LayerMask.NameToLayer("RoadCollision") != collision.collider.gameObject.layer)
        {
            ProcessContacts(collision, true);
        }
    }

  

    // Update is called once per frame
    void Update() {
        // On frames with no impact due, ProcessImpacts zeroes the impact, so the force stays zero.
        ProcessImpacts();
        var forceVector = Vector3.zero;
        // The stored impact point is local to this object, so it is turned back into world space
        // here. DeformMesh then converts it into each mesh's own space.
        var contactVector = transform.TransformPoint(localImpactPosition);
        minForceSqrMagnitude = minForce * minForce;
        localImpactVelocitySqrMagnitude = localImpactVelocity.sqrMagnitude;
        // Example: minForce 1, multiplier 0.1 and an averaged velocity of length 10 give a force
        // of length 10 * 0.1 * 0.2 = 0.2.
        if (localImpactVelocitySqrMagnitude > minForceSqrMagnitude) {
            forceVector = transform.TransformDirection(localImpactVelocity) * multiplier * 0.2f;
        }


        if (forceVector.magnitude > minContactForce) {
            for (int i = 0; i < DeformMeshes.Length; i++) {
                DeformMesh(DeformMeshes[i].mesh, m_meshData[i].permaVerts, DeformMeshes[i].transform, contactVector, forceVector);
            }
            forceVector *= 0.5f;
        }
    }

    void ProcessImpacts() {
        // The last time is stored with jitter, so the real gap between impacts varies. With
        // interval 0.2 and random 0.4, it runs from 0.12 s to 0.28 s.
        bCanProcessCollisions = (Time.time - m_lastImpactTime) >= impactInterval;
        if (bCanProcessCollisions && m_sumImpactCount > 0) {
            localImpactPosition = m_sumImpactPosition / m_sumImpactCount;
            localImpactVelocity = m_sumImpactVelocity / m_sumImpactCount;
            // Integer division: with 3 collisions summed, at least 2 must have been mostly soft.
            localImpactSoftSurface = m_sumImpactCountSoft > m_sumImpactCount / 2;
            m_sumImpactCount = 0;
            m_sumImpactCountSoft = 0;
            m_sumImpactPosition = Vector3.zero;
            m_sumImpactVelocity = Vector3.zero;
            m_lastImpactTime = Time.time + impactInterval * Random.Range(-impactIntervalRandom, impactIntervalRandom); // micro randomization to get rid of a continuous pitch
        }
        else {
            localImpactPosition = Vector3.zero;
            localImpactVelocity = Vector3.zero;
        }
    }

    /// <summary>
    /// Skips contacts that involve a wheel collider. It keeps a contact when its normal speed
    /// passes impactThreeshold or, with forceImpact, when the collision's relative speed exceeds
    /// impactMinSpeed. All kept contacts are averaged and added as one entry to the sums.
    /// </summary>
    void ProcessContacts(Collision col, bool forceImpact) {
        int count = 0;
        int countSoftSurface = 0;
        Vector3 localContactPoint = Vector3.zero;
        Vector3 localContactVelocity = Vector3.zero;
        float minImpactSpeedSlow = impactMinSpeed * impactMinSpeed;


        foreach (ContactPoint contactPoint in col.contacts) {

            Collider myCollider = contactPoint.thisCollider;
            Collider otherCollider = contactPoint.otherCollider;

            // Swaps the pair when thisCollider is missing or not on this object's rigidbody, so
            // myCollider always names this car's side.
            if (myCollider == null || myCollider.attachedRigidbody != GetComponent<Rigidbody>()) {
                myCollider = contactPoint.otherCollider;
                otherCollider = contactPoint.thisCollider;
            }

           
            if (myCollider.GetType() != typeof(WheelCollider) && otherCollider.GetType() != typeof(WheelCollider)) {

                Vector3 velocityAtContactPoint = GetComponent<Rigidbody>().GetPointVelocity(contactPoint.point);
                // Subtracting the other body's point velocity gives the relative velocity at the
                // contact; a static collider adds nothing.
                if (otherCollider && otherCollider.attachedRigidbody) velocityAtContactPoint -= otherCollider.attachedRigidbody.GetPointVelocity(contactPoint.point);

                float impactSpeed = Vector3.Dot(velocityAtContactPoint, contactPoint.normal); // direction
                if (impactSpeed < -impactThreeshold || (forceImpact && col.relativeVelocity.sqrMagnitude > minImpactSpeedSlow)) {
                    count++;
                    localContactPoint += contactPoint.point;
                    // The collision-wide relative velocity is added once per contact, so its
                    // average equals that vector.
                    localContactVelocity += col.relativeVelocity;

                    if (otherCollider && !IsHardSurface(otherCollider)) countSoftSurface++;
                }
            }


        }

        if (count > 0) {
            localContactPoint /= count; // average contact point
            localContactVelocity /= count; // average contact velocity
            m_sumImpactCount++;
            m_sumImpactPosition += transform.InverseTransformPoint(localContactPoint);
            m_sumImpactVelocity += transform.InverseTransformDirection(localContactVelocity);
            // A majority of soft contacts marks the impact as soft.
            if (countSoftSurface > count / 2) m_sumImpactCountSoft++;
        }
    }

    /// <summary>
    /// A collider is hard when it has no physics material or belongs to a rigidbody, so only static
    /// colliders with a material count as soft.
    /// </summary>
    static bool IsHardSurface(Collider col) {
        return !col.sharedMaterial || col.attachedRigidbody != null;
    }


    //MeshDamage脚本是通过heir组件自动寻找MeshFilter附着的GameObject挂到deformmeshes
    //导致加载轮胎Mesh 显示不统一的问题
    [ContextMenu("ResetDeformMeshes")]
    public void ResetDeformMeshes() {
        // Only active child MeshFilters are returned; an empty result keeps the previous array.
        var allObjs = gameObject.GetComponentsInChildren<MeshFilter>();

        if (allObjs.Length > 0) {
            this.DeformMeshes = allObjs;
        }


    }

    [ContextMenu("InitShareMesh")]
    public void InitShareMesh() {
        List<Mesh> targetShareMeshesList = new List<Mesh>();

        for (int i = 0; i < DeformMeshes.Length; i++) {
            // Shared meshes are stored in the same order as DeformMeshes.
            targetShareMeshesList.Add(DeformMeshes[i].sharedMesh);
        }

        this.DeformShareMeshes = targetShareMeshesList.ToArray();
    }


    [ContextMenu("ResetVerticesData")]
    void ResetVerticesData() {
    }

    public void ResetVerticesDataByOther() {
        ResetVerticesData();
    }

    // High Beam Intensity Light Splite
    [ContextMenu("DeleteHighBeamLightSpriteDeformMeshes")]
    public void DeleteHighBeamLightSpriteDeformMeshes() {
        RemoveIlementFormDeformMeshs(new string[] { "HeadBeamLight" });
    }

    // Split Shadow
    [ContextMenu("DeleteShadowDeformMeshes")]
    public void DeleteShadowDeformMeshes() {
        RemoveIlementFormDeformMeshs(new string[] { "Shadow" });
    }

    // Split WheelFront
    [ContextMenu("RemovedVehicleFormDeformMeshes")]
    public void RemovedVehicleFormDeformMeshes() {
        RemoveIlementFormDeformMeshs(new string[] { "WheelFront", "WheelReal" });
    }






    public void ResetMeshDamager() {
        // Order matters: the list is rebuilt from children, the name filters trim it, and the
        // shared-mesh array is taken last so it matches the trimmed list.
        this.ResetDeformMeshes();
        this.DeleteHighBeamLightSpriteDeformMeshes();
        this.DeleteShadowDeformMeshes();
        this.RemovedVehicleFormDeformMeshes();
        this.InitShareMesh();
    }

    public void RemoveIlementFormDeformMeshs(string[] targetName) {

        List<MeshFilter> targetMeshfilters = new List<MeshFilter>();
        targetMeshfilters.AddRange(DeformMeshes);
        // Walking backwards keeps the remaining indexes valid while items are removed.
        for (int i = targetMeshfilters.Count - 1; i >= 0; i--) {
            bool isRemoveIt = RemoveTarget(targetMeshfilters[i].name, ref targetName);

            if (isRemoveIt) {
                targetMeshfilters.RemoveAt(i);
            }
        }

        this.DeformMeshes = targetMeshfilters.ToArray();
    }

    /// <summary>
    /// Case-sensitive substring match. With targets WheelFront and WheelReal, a filter named
    /// WheelFrontLeft is removed.
    /// </summary>
    public bool RemoveTarget(string targetObjectname, ref string[] targetNames) {
        for (int i = 0; i < targetNames.Length; i++) {

            if (targetObjectname.Contains(targetNames[i])) {

                return true;
            }
        }

        return false;
    }
}
