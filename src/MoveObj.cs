/*
 * Wraps one enemy, captain or mini-boss and moves it along a named iTween path: callers set
 * pathName, timeRun and timeDelay, then Tween starts a linear move facing along the path.
 */
using UnityEngine;

public class MoveObj {

	public float timeRun;
	public float timeDelay;
	public int pathType;
	public string pathName;

	private EnemyControl enemy;
	private R_CaptianControl captain;
	private NPCMain1Controll miniBoss;

	public MoveObj(EnemyControl enemy) {
		this.enemy = enemy;
	}

	public MoveObj(R_CaptianControl captain) {
		this.captain = captain;
	}

	public MoveObj(NPCMain1Controll miniBoss) {
		this.miniBoss = miniBoss;
	}

	public void Tween() {
		GameObject mover = enemy != null ? enemy.gameObject : captain != null ? captain.gameObject : miniBoss.gameObject;
		// Shadows the pathType field, which Tween never reads; the value comes from WaveControl
		// when present.
		int pathType = 0;
		if(WaveControl.instance != null) {
			pathType = WaveControl.instance.pathType;

			// Type 1 adds axis z, so path-facing rotation is limited to the z axis.
			if(pathType == 1){
				iTween.MoveTo(mover, iTween.Hash(
					"path", iTweenPath.GetPath(pathName),
					"time", timeRun,
					"delay", timeDelay,
					"axis", "z",
					"orienttopath", true,
					"looktime", 0.1f,
					"easetype", iTween.EaseType.linear));

			}else{
				iTween.MoveTo(mover, iTween.Hash(
					"path", iTweenPath.GetPath(pathName),
					"time", timeRun,
					"delay", timeDelay,
					"orienttopath", true,
					"looktime", 0.1f,
					"easetype", iTween.EaseType.linear));
			}

		} else {
			// Without a WaveControl, uses the same move as any non-1 type.
			iTween.MoveTo(mover, iTween.Hash(
				"path", iTweenPath.GetPath(pathName),
				"time", timeRun,
				"delay", timeDelay,
				"orienttopath", true,
				"looktime", 0.1f,
				"easetype", iTween.EaseType.linear));

		}
	}

}
