/*
 * Describes which camera, background and sprite animations a view step plays, whether each one
 * loops, and a wait value, with an empty name as the default. The copy constructor duplicates
 * every field, and since they are strings, bools and an int, the copy shares nothing mutable with
 * the source.
 */
using UnityEngine;

[System.Serializable]
public class avgViewAnimeData {
    public string camera_anime;
    public string bg_anime;
    public string sprite_anime;

    public bool camera_anime_loop;
    public bool bg_anime_loop;
    public bool sprite_anime_loop;

    public int  anime_wait;

    public avgViewAnimeData() {
        this.camera_anime = string.Empty;
        this.bg_anime = string.Empty;
        this.sprite_anime = string.Empty;

        this.camera_anime_loop = false;
        this.bg_anime_loop = false;
        this.sprite_anime_loop = false;

        this.anime_wait = 0;
    }
    public avgViewAnimeData(avgViewAnimeData d) {
        this.camera_anime = d.camera_anime;
        this.bg_anime = d.bg_anime;
        this.sprite_anime = d.sprite_anime;

        this.camera_anime_loop = d.camera_anime_loop;
        this.bg_anime_loop = d.bg_anime_loop;
        this.sprite_anime_loop = d.sprite_anime_loop;

        this.anime_wait = d.anime_wait;
    }
}
