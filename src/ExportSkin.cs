using UnityEngine;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;

public class ExportSkin : MonoBehaviour {
	public static ExportSkin mInstance;
	public Texture2D[] skinTex= new Texture2D[20];
	public UIImageButton exportBtn;
	public UILabel exportStatus;
	#if UNITY_IPHONE
	[DllImport ("__Internal")]
	
	private static extern void _PngWriteToAlbum(string path);
	#endif
	void Awake ( ) {
		mInstance = this;

	}
	void OnDestroy() {
		if(mInstance == this) {
			mInstance = null;
		}
	}
	public static void ExportSkinToAlbum(string path){
		Debug.Log("ExportSkinToAlbum ExportSkinToAlbum");
		#if UNITY_IPHONE
		_PngWriteToAlbum(path);
		#endif
	}
	
	public void ExportCurSkin(int tag) {
		Debug.Log("tag = "+tag);
		string path = Application.persistentDataPath+"/CurSkin.png";
		byte[] bytes = skinTex[tag].EncodeToPNG();
		File.WriteAllBytes(path,bytes);
		
		exportBtn.GetComponent<UIImageButton>().isEnabled = false;
		exportStatus.text = "Staus: Exporting...";
		exportStatus.gameObject.SetActive(true);
		StartCoroutine(ExportSkinFunction(path));
		StartCoroutine(ExportStatusSuccess());
	}
	IEnumerator ExportSkinFunction(string path){
		yield return new WaitForSeconds(0.1f);
		ExportSkinToAlbum(path);
	}
	IEnumerator ExportStatusSuccess() {
		yield return new WaitForSeconds(2f);
		exportStatus.text = "Staus: Export Success!";
		exportStatus.color = Color.green;
		StartCoroutine(ExportBtnRecover());
	}
	IEnumerator ExportBtnRecover() {
		yield return new WaitForSeconds(1f);
		
		exportBtn.GetComponent<UIImageButton>().isEnabled = true;
		exportStatus.gameObject.SetActive(false);
		exportStatus.color = Color.white;
	}
}
