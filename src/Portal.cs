/*
 * Renders a second camera into a screen-sized texture that portalMaterial shows. Each frame the
 * camera is moved relative to the other portal and turned to follow the player camera.
 */
using UnityEngine;

public partial class Portal : MonoBehaviour
{
    public Material portalMaterial;
    public GameObject targetPortalRender;
    public GameObject otherPortalRender;
    public Camera playerCamera;

    // Use this for initialization
    void Start ()
    {
        Camera ren = GetComponent<Camera>();
        // The depth of 24 gives the texture a depth buffer so the portal view draws with correct
        // occlusion.
        ren.targetTexture = new RenderTexture(Screen.width, Screen.height, 24);
        portalMaterial.mainTexture = ren.targetTexture;
    }
	
	// Update is called once per frame
	void Update ()
    {
        Vector3 newPosition = new Vector3(targetPortalRender.transform.position.x * targetPortalRender.transform.localScale.x,
                                            targetPortalRender.transform.position.y * targetPortalRender.transform.localScale.z,
                                            targetPortalRender.transform.position.z * targetPortalRender.transform.localScale.y);

        // The player camera's position is subtracted and the other portal's position added, so the
        // player's movement moves this camera the opposite way.
        transform.position = newPosition - playerCamera.transform.position + otherPortalRender.transform.position;

        Vector3 vec = playerCamera.transform.rotation.eulerAngles;
        // Adding 180 to the yaw makes this camera face the opposite way from the player camera.
        transform.rotation = Quaternion.Euler(vec.x, vec.y + 180, vec.z);
    }

}
