/*
 * Counts frames against real time and, after at least half a second has passed, writes frames per
 * second to the attached GUIText.
 */
using UnityEngine;

public class ShowFPS : MonoBehaviour{
	private const float INTERVAL = 0.5f;
	private float oldTime;

	// 計測単位時間中の累積フレーム回数
	private int frame;
	//表示するテキスト
	private float frameRate;
	
	//開始メソッド
	void Start(){
		oldTime = Time.realtimeSinceStartup;
	}
	
	//更新メソッド
	void Update(){
		//累積
		frame++;
			
		//INTERVAL(0.5秒)ごとに再計算
		float duringTime = Time.realtimeSinceStartup - oldTime;
		// For example, 31 frames over 0.52 s gives about 59.6, and both counters then restart.
		if (duringTime >= INTERVAL){
			//計算：フレームレート = 累積回数 / 単位時間
			frameRate = frame / duringTime;
				
			guiText.text = frameRate.ToString() ;
			//次の計測のため値を初期化する
			oldTime = Time.realtimeSinceStartup;
			frame = 0;
		}
	}
}
