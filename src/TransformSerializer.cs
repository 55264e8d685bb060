/*
 * Stores a Transform's local position, scale and Euler rotation in serializable fields, captured
 * from a Transform or another instance and applied back with getTransform.
 */
using UnityEngine;

[System.Serializable]
public class TransformSerializer{
    public Vector3Serializer position;
    public Vector3Serializer scale;
    public Vector3Serializer rotation;
    
    public TransformSerializer(){
        this.position = new Vector3Serializer();
        // Scale defaults to one per axis, since zero would collapse the object.
        this.scale = new Vector3Serializer(1,1,1);
        this.rotation = new Vector3Serializer();
    }
    
    public TransformSerializer(TransformSerializer d){
        this.position = new Vector3Serializer(d.position);
        this.scale = new Vector3Serializer(d.scale);
        this.rotation = new Vector3Serializer(d.rotation);
    }
    
    public TransformSerializer(Transform d){
        this.position = new Vector3Serializer(d.localPosition);
        this.scale = new Vector3Serializer(d.localScale);
        // Rotation is kept as local Euler angles in degrees.
        this.rotation = new Vector3Serializer(d.localEulerAngles);
    }
    
    /// <summary>
    /// Writes local, parent-relative values onto d.
    /// </summary>
    public void getTransform(Transform d){
        d.localPosition = new Vector3(position.x, position.y, position.z);
        d.localScale = new Vector3(scale.x, scale.y, scale.z);
        d.localEulerAngles = new Vector3(rotation.x, rotation.y, rotation.z);
    }

}
