/*
 * Starter handlers that copy the current node's options into shared or static settings before a
 * script, movie or splash scene starts. Each handler returns 0.
 */
using UnityEngine;
using RootManagers;
using AvgSystem;

/// <summary>
/// GameStarter
/// </summary>
public class defaultRootClass : RootManagerEvent {
	public int SetAvgStarter() {
		avgDataControlUser a = GameDatas.Instance.avgDataUser;
		
		// With no options, nothing is set. Option 0 names the script file, falling back to the
		// node name when blank, and a non-blank option 1 sets the jump label. The index restarts
		// at 0 unless a save was loaded.
		if (m_option.Length > 0) {
			if(!string.IsNullOrEmpty(m_option[0])) {
				a.filename = m_option[0];
			} else {
				a.filename = m_node.Name;
			}

			if (m_option.Length > 1) {
				if(!string.IsNullOrEmpty(m_option[1])) {
					a.jumplabel = m_option[1];
				}
			}
			
			a.onLoaded = GameDatas.isLoaded;
			if(!GameDatas.isLoaded) {
				a.indexNum = 0;
			}
		}
		
        return 0;
    }

	public int SetAvgStarterName() {
		avgDataControlUser a = GameDatas.Instance.avgDataUser;
		
		if (m_option.Length > 0) {
			// Always uses the node name, but only when at least one option is present.
			a.filename = m_node.Name;

			a.onLoaded = GameDatas.isLoaded;
			if(!GameDatas.isLoaded) {
				a.indexNum = 0;
			}
		}
		
        return 0;
    }
	
    public int onDgnStarter() {
        return 0;
    }

    public int onBatStarter() {
        return 0;
    }

    public int onTopStarter() {
        return 0;
    }

    public int SetMovieStarter() {
        if(m_option.Length > 0) {
            // Options are name, duration in seconds and mode; a second option of "12.5" gives a
            // 12.5 second duration. When the first two are non-blank, a third option must exist.
            if(!string.IsNullOrEmpty(m_option[0]) && !string.IsNullOrEmpty(m_option[1])) {
                moviePlayControl.movieName = m_option[0];
                moviePlayControl.duration = float.Parse(m_option[1]);
                moviePlayControl.mode = m_option[2];
            }
        }
        return 0;
    }

    public int SetSplashSceneStarter() {
        if(m_option.Length > 0) {
            // Same layout as the movie starter: image file, duration in seconds, then sound file.
            if(!string.IsNullOrEmpty(m_option[0]) && !string.IsNullOrEmpty(m_option[1])) {
                SplashSceneControl.imageFile = m_option[0];
                SplashSceneControl.duration = float.Parse(m_option[1]);
                SplashSceneControl.soundFile = m_option[2];
            }
        }
        return 0;
    }
}
