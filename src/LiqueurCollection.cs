using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class LiqueurCollection : MonoBehaviour {
    public static LiqueurCollection instance; // 컴포넌트 변수 테이블


    public GameObject CollectionBoard;
    public GameObject CloseButton;
    public GameObject[] LiqueurButton;
    public GameObject[] LiqueurImage;
    public GameObject[] BlankLiqueurImage;
    public GameObject[] LiqueurTextImage;

    Color myGray = new Color32(66, 66, 66, 255);
    public void Awake()
    {
        instance = this;
    }
    
    public void showLiqueurCheck()
    {
        for (int i = 0; i < LiqueurButton.Length; i++ )
        {
            // Each LiqueurOpen entry needs a matching index in all four arrays; values other than
            // 1 or 2 are treated as locked.
            if ( TechMgr.Datastore.GameDb.LiqueurOpen[i] == 2 ) // 저장된 정보에 따른 로직 2는 해금 1은 1회 해금 설명 출력 0은 잠김.
            {
                LiqueurButton[i].GetComponent<Button>().interactable = true; // 해금
                LiqueurImage[i].SetActive(true); // 이미지 출력 
                BlankLiqueurImage[i].SetActive(false); // 가림판 제거
                LiqueurTextImage[i].GetComponent<Image>().color = Color.white;
                //텍스트 없이 이미지 출력 
                //이미 오픈 연출을 한 액체이므로 바로 이미지를 출력한다.
            }
            else if (TechMgr.Datastore.GameDb.LiqueurOpen[i] == 1)
            {
                // Plays the reveal animation; the state becomes 2 only after the 0.8 s wait, so
                // reopening the board within that window plays it again.
                StartCoroutine(openLiqueur(i)); // 1회 연출 후 2로 만든다.
            }
            else
            {
                LiqueurButton[i].GetComponent<Button>().interactable = false; // 미해금
                LiqueurImage[i].SetActive(false); // 이미지 미출력
                BlankLiqueurImage[i].SetActive(true); // 가림판 설치
                LiqueurTextImage[i].GetComponent<Image>().color = myGray;
            }
        }
    }
    public IEnumerator openLiqueur(int target)
    {
        // Starts the image at zero scale so the elastic tween can grow it from nothing.
        LiqueurImage[target].transform.localScale = Vector3.zero; 
        BlankLiqueurImage[target].SetActive(false); // 가림판 처치 후
        yield return new WaitForSeconds(0.8f); // 0.8초 후 

        LiqueurButton[target].GetComponent<Button>().interactable = true; // 해금
        LiqueurImage[target].SetActive(true); // 액체 이미지 출력
        LeanTween.scale(LiqueurImage[target], Vector3.one, 0.8f).setEase(LeanTweenType.easeOutElastic); //0.8초간 팡! 하고 나온다. 
        LeanTween.color(LiqueurTextImage[target].GetComponent<RectTransform>(), Color.white, 0.7f).setEase(LeanTweenType.easeInOutSine); // 취득 텍스트 이미지 색 변환

        // Marks the reveal as shown so later openings display it at once.
        TechMgr.Datastore.GameDb.LiqueurOpen[target] = 2; // 해금 연출을 1회 한 뒤 2(해금된 상태)로 바꾼다.
    }
    public void showLiqueurCollection()
    {
        // Counts how often the board is opened and sends analytics; the Super-mode version below
        // does neither.
        TechMgr.Datastore.GameDb.intoCollectionTime++;
        CollectionBoard.SetActive(true);
        LeanTween.moveY(CollectionBoard, 0, 0.7f).setEase(LeanTweenType.easeOutBack);

        TechMgr.AnalyticsServer.PostDataToServer();
        showLiqueurCheck();
    }
	// Super 모드전용 
	public void showLiqueurCollectionSuper(){
		CollectionBoard.SetActive(true);
		// Super mode also hides its options button while the board is up.
		GameScene.instance.SuperOptionButton.SetActive (false);
	    LeanTween.moveY(CollectionBoard, 0, 0.7f).setEase(LeanTweenType.easeOutBack);
	    showLiqueurCheck();
}
    public void closeLiqueurCollection()
    {
        // Slides the board away and only deactivates it once the tween finishes.
        LeanTween.moveY(CollectionBoard, 25, 0.7f).setEase(LeanTweenType.easeInBack).setOnComplete(() => { CollectionBoard.SetActive(false); });
    }
}
