/*
 * Wraps the object carrying the main camera's image effects: each effect, the follow script and
 * the mover are fetched through GetComponent on every property access rather than cached. SetClear
 * resets the mover, transform and all six effects, while SetCameraEfx sets effects from view data.
 * Every frame pars is refreshed with the world size of one pixel of a 1280x720 layout at depth zz.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

namespace AvgSystem{
	public class AvgMainCameraHandler : ComponentsBase {

		public UnityStandardAssets.ImageEffects.Blur fxBlur {
			get { return GetComponent<UnityStandardAssets.ImageEffects.Blur>(); } 
		}
		public UnityStandardAssets.ImageEffects.Grayscale fxGrayscale{
			get { return GetComponent<UnityStandardAssets.ImageEffects.Grayscale>(); } 
		}
		public UnityStandardAssets.ImageEffects.SepiaTone fxSepiaTone{
			get { return GetComponent<UnityStandardAssets.ImageEffects.SepiaTone>(); } 
		}
		public UnityStandardAssets.ImageEffects.Bloom fxBloom{
			get { return GetComponent<UnityStandardAssets.ImageEffects.Bloom>(); } 
		}
		public UnityStandardAssets.ImageEffects.SunShafts fxSunShafts{
			get { return GetComponent<UnityStandardAssets.ImageEffects.SunShafts>(); } 
		}
		public UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration fxVignetteAndChromaticAberration{
			get { return GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>(); } 
		}
		public FollowCamera followCamera {
			get { return GetComponent<FollowCamera>(); } 
		}
		public AvgMoveHandler moveControl {
			get { return GetComponent<AvgMoveHandler>(); } 
		}
		/// <summary>
		/// Fixed point at half of the 1280x720 reference size, pulled back to z -1000.
		/// </summary>
		public Vector3 camCenter {
			get { return new Vector3( 640f , 360.0f ,  -1000.0f ); } 
		}
		
		public float zz;
		public Vector3 pars;
		
		// Use this for initialization
		void Start () {
			pars = GetScaleScreen( new Vector3(1280.0f,720.0f,zz) );
		}
		
		// Update is called once per frame
		void Update () {
			pars = GetScaleScreen( new Vector3(1280.0f,720.0f,zz) );
		}
		
		/// <summary>
		/// Measures the Camera.main viewport at distance v.z and divides its world width and height
		/// by v.x and v.y; for example, a 12.8 by 7.2 unit view over 1280 by 720 gives (0.01, 0.01,
		/// 1).
		/// </summary>
		public Vector3 GetScaleScreen( Vector3 v ){
			Vector3 viewportMin = Camera.main.ViewportToWorldPoint( new Vector3( 0.0f , 0.0f , v.z ) );
			Vector3 viewportMax = Camera.main.ViewportToWorldPoint( new Vector3( 1.0f , 1.0f , v.z ) );
			return new Vector3 (
				(viewportMax.x -  viewportMin.x) / v.x ,
				(viewportMax.y -  viewportMin.y) / v.y ,
				1f
			);
		}
			

		/// <summary>
		/// The mover is reset before the transform is returned to local identity, and all six
		/// effects are switched off.
		/// </summary>
		public void SetClear(){
			moveControl.moveInit();
			transform.localPosition = Vector3.zero;
			transform.localScale = Vector3.one;
			transform.localEulerAngles = Vector3.zero;
			fxBlur.enabled = false;
			fxGrayscale.enabled = false;
			fxSepiaTone.enabled = false;
			fxBloom.enabled = false;
			fxSunShafts.enabled = false;
			fxVignetteAndChromaticAberration.enabled = false;
		}

		/// <summary>
		/// Null switches off all six effects; otherwise only blur, grayscale, sepia and bloom
		/// follow the data flags, and sun shafts and vignette keep their current state.
		/// </summary>
		public void SetCameraEfx( avgViewEffectsData gimage ){
			if( gimage == null ){
				fxBlur.enabled = false;
				fxGrayscale.enabled = false;
				fxSepiaTone.enabled = false;
				fxBloom.enabled = false;
				fxSunShafts.enabled = false;
				fxVignetteAndChromaticAberration.enabled = false;
			}else{
				fxBlur.enabled = gimage.cam_efx_blur;
				fxGrayscale.enabled = gimage.cam_efx_gray;
				fxSepiaTone.enabled = gimage.cam_efx_sepia;
				fxBloom.enabled = gimage.cam_efx_glow;
			}
		}

		public void SetFollowCamera(int targ){
			followCamera.setTarget( targ );
		}

		/// <summary>
		/// Only this object's transform is captured into the returned data.
		/// </summary>
		public avgViewImageData GetCamera(){
			return new avgViewImageData() {
				transform = new TransformSerializer(this.transform)
			};
		}
	}
}
