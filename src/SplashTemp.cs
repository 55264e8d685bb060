/*
 * Splash screen that hands off to the root node through RootManager.GoRootNode. Start calls Show,
 * whose DOTween sequence holds only a ShowEnd callback; a click kills that sequence and fades the
 * panel image first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using LitJson;
using RootManagers;
using UnityEngine.EventSystems;
public class SplashTemp : ComponentsBase,IPointerClickHandler
{
    public Image TrialImage;
    [SerializeField] private Image m_Image;
    Sequence seq;
    public override void ResetControlComponents()
    {
        // Clearing the field first makes SetControlComponents look the image up again.
        m_Image = null;
        SetControlComponents();
    }
    public override void SetControlComponents()
    {
        m_Image = CheckComponents<Image>(m_Image, "Panel");
    }

    // Start is called before the first frame update
    void Start()
    {
        Show();
    }


    // Update is called once per frame
    void Update()
    {
    }
    public void Show()
    {
        isShow = true;

        seq = DOTween.Sequence();
        seq.AppendCallback(ShowEnd);
        seq.Play();

       
    }
    protected void ShowEnd()
    {
        isShow = false;
        RootManager.GoRootNode();

    }

    public void OnPointerClick(PointerEventData eventData)
    {
        
      
        // Stops the pending sequence's ShowEnd callback.
        seq.Kill();
        // The 0.3 s delay plus the 0.5 s fade puts ShowEnd about 0.8 s after the click.
        m_Image.DOFade(1,0.5f).SetDelay(0.3f).SetEase(Ease.Linear).OnComplete(ShowEnd);
        
    }
}
