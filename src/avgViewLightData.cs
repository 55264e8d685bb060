/*
 * Holds the lighting for a cut as four lights: one directional, one point, and a left and a right
 * spotlight. Each light is a ValueData with an enable flag, intensity, range, angle, position,
 * rotation and color. It also has an optional MoveData holding target values and timing for a
 * change. Copying a ValueData always yields a non-null move, which is how the default lights get
 * one.
 */
using System;

/**
 * avgViewLightData.cs
 * ライティングデータ 構造体
 */

// ライティングデータ
[Serializable]
public class avgViewLightData{

    // ライト
    [Serializable]
    public class ValueData {
        public bool               enable;				// 有効
        
        public float                intensity;          // 光の強さ
        public float                range;              // 光の届範囲
        public float                angle;              // 光の角度
        
        public Vector3Serializer    position;           // 位置座標
        public Vector3Serializer    rotation;           // 回転角度
        public ColorSerializer      color;              // 色
        
        public MoveData             move;			    // 変化

        // コンストラクタ
        public ValueData() {
            // A bare ValueData is disabled, with intensity 5, range 100, angle 50, new default
            // vectors and color, and no move.
            Clear();
        }

        // コンストラクタ
        public ValueData(float i, Vector3Serializer v, Vector3Serializer r) {
            // Only intensity, position and rotation come from the arguments; range and angle take
            // the same 100 and 50 as Clear, and move stays null.
            enable = false;
			
			intensity = i;
			range = 100;
            angle = 50;

            position = new Vector3Serializer(v);
            rotation = new Vector3Serializer(r);
            color = new ColorSerializer();

            move = null;
        }

        // コピーコンストラクタ
        public ValueData(ValueData d) {
            enable = d.enable;

            intensity = d.intensity;
            range = d.range;
            angle = d.angle;
            
            position = new Vector3Serializer(d.position);
            rotation = new Vector3Serializer(d.rotation);
            color = new ColorSerializer(d.color);

			// 移動量初期化
			move = new MoveData(d.move != null ? d.move : new MoveData());
        }

        // 初期化
        public void Clear() {
            enable = false;

            intensity = 5;
            range = 100;
            angle = 50;

            position = new Vector3Serializer();
            rotation = new Vector3Serializer();
            color = new ColorSerializer();

            move = null;
        }
    }

    public ValueData direct;           // 平行光
    public ValueData point;             // 点光源
    public ValueData spotL, spotR;      // スポットライト

    // コンストラクタ
    public avgViewLightData() {
        // Each preset is built with an initializer and then passed through the copy constructor,
        // so all four start disabled and with a default move. For example, direct ends with
        // intensity 0.35, range 100 and angle 50.
        direct  = new ValueData( new ValueData() { intensity = 0.35f, } );
        point   = new ValueData( new ValueData() { intensity = 0.5f, range = 50 } );
        // The two spotlights mirror each other: x position -5 and 5, y rotation 2.9 and -2.9, with
        // the same intensity, range, angle and height.
        spotL   = new ValueData( new ValueData() { intensity = 0.5f, range = 100, angle = 40, position = new Vector3Serializer(-5, 4, 0), rotation = new Vector3Serializer(2.3f, 2.9f, 0) } );
        spotR   = new ValueData( new ValueData() { intensity = 0.5f, range = 100, angle = 40, position = new Vector3Serializer(5, 4, 0), rotation = new Vector3Serializer(2.3f, -2.9f, 0) } );
    }

    // コピーコンストラクタ
    public avgViewLightData(avgViewLightData d) {
        // Each light goes through ValueData's copy constructor, so every copied light has a
        // non-null move; the source lights themselves are not checked for null.
        direct = new ValueData(d.direct);
        point = new ValueData(d.point);
        spotL = new ValueData(d.spotL);
        spotR = new ValueData(d.spotR);
    }

    // 移動管理
    [Serializable]
    public class MoveData {
        public Vector3Serializer position;		// 位置
        public Vector3Serializer rotation;		// 角度
        public ColorSerializer color;			// 透過
        public float intensity;                 // 光の強さ
        public float range;                     // 光の届範囲
        public float angle;                     // 光の角度
        public int moveMode;			        // 移動モード
        public float moveTime;				    // 移動時間(sec)
        public float moveDelay;				    // ディレイ移動時間(sec)
        public int moveLoop;					// ループ情報（負の値だと無限ループ）
        public bool moveNext;					// 移動後、次のシナリオへ進むか

        // コンストラクタ
        public MoveData() {
            Clear();
        }

        // コピーコンストラクタ
        public MoveData(MoveData d) {
            position = new Vector3Serializer(d.position);
            rotation = new Vector3Serializer(d.rotation);
            color = new ColorSerializer(d.color);
            
            intensity = d.intensity;
            range = d.range;
            angle = d.angle;

            moveMode = d.moveMode;
            moveTime = d.moveTime;
            moveDelay = d.moveDelay;
            moveLoop = d.moveLoop;
            moveNext = d.moveNext;
        }

        // 初期化
        public void Clear() {
            position = new Vector3Serializer();
            rotation = new Vector3Serializer();
            color = new ColorSerializer();

            // A move's intensity defaults to 0, unlike a light's 5, while range and angle match
            // the light defaults of 100 and 50.
            intensity = 0.0f;
            range = 100;
            angle = 50;

            moveMode = 0;
            moveTime = 0.0f;
            moveDelay = 0.0f;
            moveLoop = 0;
            moveNext = false;
        }

    }

}
