/*
 * Snapshot of an image's transform and color plus the timing settings of a motion. Building one
 * from an avgViewImageData takes only the transform and color and resets the timing.
 * getAvgViewImageData converts back the same way, so the two types exchange only transform and
 * color.
 */
using System;

/**
 * avgViewMoveData.cs
 * シナリオ移動中データ 構造体
 */

// 画像移動データ
[Serializable]
public class avgViewImageMoveData {
    public TransformSerializer transform;
    public ColorSerializer color;
    public int moveMode;
    public float moveTime;
    public float moveDelay;
    public int moveLoop;
    public bool moveNext;

    // コンストラクタ
    public avgViewImageMoveData() {
        transform = new TransformSerializer();
        color = new ColorSerializer();
        moveMode = 0;
        moveTime = 0f;
        moveDelay = 0f;
        moveLoop = 0;
        moveNext = false;
    }

    // コピーコンストラクタ
    public avgViewImageMoveData(avgViewImageMoveData d) {
        transform = new TransformSerializer(d.transform);
        color = new ColorSerializer(d.color);
        moveMode = d.moveMode;
        moveTime = d.moveTime;
        moveDelay = d.moveDelay;
        moveLoop = d.moveLoop;
        moveNext = d.moveNext;
    }

    // イメージデータから作成
    public avgViewImageMoveData(avgViewImageData d) {
        transform = new TransformSerializer(d.transform);
        color = new ColorSerializer(d.color);
        moveMode = 0;
        moveTime = 0f;
        moveDelay = 0f;
        moveLoop = 0;
        moveNext = false;
    }

    /// <summary>
    /// Only transform and color are set; every other field of the result keeps what the
    /// parameterless avgViewImageData constructor gives it.
    /// </summary>
    public avgViewImageData getAvgViewImageData() {
        avgViewImageData data = new avgViewImageData {
            transform = new TransformSerializer(transform),
			color = new ColorSerializer(color)
		};

        return data;
    }

}
