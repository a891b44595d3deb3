/*
 * Builds and scrolls the "our apps" page of the home scene from cached app data. Awake loads the
 * cache, keeps only apps whose icons are cached, marks the entry button available when any remain,
 * and loads a random app's icon onto it. Init rebuilds the app buttons and page indicators from
 * the cache, with _countAppOnPage buttons per page. While scrolling is enabled, Update turns one
 * horizontal swipe per press into a tweened move to the next or previous page's x position in
 * _steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Com;
using Assets.Scripts.Com.HomeScene;
using tk2dRuntime.TileMap;
using UnityEngine;

namespace Assets.Scripts.Com.Services.AnotherApps
{
  public class AnotherAppsManager : MonoBehaviour
  {
    /// <summary>
    /// Sprite ids on the page indicator: full marks the current page, hollow the others.
    /// </summary>
    private const int PagesFullPagesSpriteId = 20;
    private const int PagesHollowPagesSpriteId = 19;

    /// <summary>
    /// Кнопка попадания в зону "наши приложения"
    /// </summary>
    [SerializeField] private HomeSceneScreensScrollButton _button;

    /// <summary>
    /// Сюуда грузим иконку с кеша
    /// </summary>
    [SerializeField] private SpriteRenderer _buttonSprite;

    /// <summary>
    /// Родитель для кнопок с другими приложениями
    /// </summary>
    [SerializeField] private Transform _anotherAppButtonsParent;

    /// <summary>
    /// Префаб кнопки другого приложения
    /// </summary>
    [SerializeField] private GameObject _anotherAppButtonPrefab;

    /// <summary>
    /// Родитель для страниц
    /// </summary>
    [SerializeField] private Transform _anotherAppPagesParent;

    /// <summary>
    /// Префаб страницы
    /// </summary>
    [SerializeField] private GameObject _anotherAppPagesPrefab;

    /// <summary>
    /// Количество приложений на странице
    /// </summary>
    [SerializeField] private int _countAppOnPage = 5;

    /// <summary>
    /// Расстояние между кнопками
    /// </summary>
    [SerializeField] private float _appOffset = 5f;

    /// <summary>
    /// Расстояние между страницами
    /// </summary>
    [SerializeField] private float _pageOffset = 20.48f;

    /// <summary>
    /// Отступ между страницами на слайдере
    /// </summary>
    [SerializeField] private float _pagesOffset = 1f;

    private List<AnotherApp> _anotherApps = new List<AnotherApp>();
    /// <summary>
    /// _pages holds one indicator sprite per page; _steps below holds the target x of the
    /// scrollable transform for each page: 0, -_pageOffset, -2*_pageOffset and so on.
    /// </summary>
    private List<tk2dSprite> _pages = new List<tk2dSprite>();
    private List<float> _steps = new List<float>();

    /// <summary>
    /// Чувствительность к свайпу
    /// </summary>
    private float _userScrollThreshold = 40f;

    /// <summary>
    /// Скорость свайпа
    /// </summary>
    private float _userScrollSpeed = 50f;

    /// <summary>
    /// Set to the latest instance in Awake.
    /// </summary>
    public static AnotherAppsManager Instance = null;

    /// <summary>
    /// Set false in every Awake and stays off until SetScrollEnable turns it on.
    /// </summary>
    private static bool _isScrollActive;

    [SerializeField] private Transform _scrollableTransform;
    [SerializeField] private HomeSceneAnotherAppScreenShow _buttonObg;
    private GestureDirection _direction;
    /// <summary>
    /// Static; each Init rebuilds the steps and pages lists and starts again at the first page.
    /// </summary>
    private static int _currentPosition;
    /// <summary>
    /// Starts false, so a first swipe is ignored until a press release is seen; after a swipe it
    /// stays false until the release, giving one page step per press.
    /// </summary>
    private bool _isUp;

    public static void SetScrollEnable(bool state)
    {
      _isScrollActive = state;
    }

    private void Awake()
    {
      Instance = this;
      _isScrollActive = false;
      if (AbstractAnotherAppsRequest.IsCacheExist)
      {
        _anotherApps.Clear();
        // Apps whose icon is not cached are dropped; if none remain, the page is not offered.
        _anotherApps = AnotherAppSerializator.LoadAppsFromCache().Apps.Where(a => AnotherAppSerializator.IsAppIconCacheExist(a)).ToList();
        _buttonObg.IsButtonAvalibale = _anotherApps.Count > 0;
        if (_buttonSprite != null && _anotherApps.Count > 0)
        {
          // The int overload of Random.Range excludes its upper bound, so the index runs from 0 to
          // Count - 1.
          StartCoroutine(LoadIcon(_anotherApps[UnityEngine.Random.Range(0, _anotherApps.Count)]));
        }
      }
      else
      {
       _buttonObg.IsButtonAvalibale = false;
      }
    }

    /// <summary>
    /// Стартует загрузку из кеша
    /// </summary>
    public void Init()
    {
      // Old buttons are removed before the list is reloaded, so calling Init again does not
      // duplicate them.
      foreach (Transform child in _anotherAppButtonsParent)
      {
        Destroy(child.gameObject);
      }

      if (AbstractAnotherAppsRequest.IsCacheExist)
      {
        _anotherApps.Clear();
        _anotherApps = AnotherAppSerializator.LoadAppsFromCache().Apps.Where(a => AnotherAppSerializator.IsAppIconCacheExist(a)).ToList();
        InitAppsButtons();
        InitPages();
      }
    }

    private void InitAppsButtons()
    {
      int iter = 0;
      foreach (AnotherApp app in _anotherApps)
      {
        var appButtonGO = Instantiate(_anotherAppButtonPrefab) as GameObject;
        appButtonGO.name = "AnotherAppButton_" + app.app_id;
        appButtonGO.transform.parent = _anotherAppButtonsParent;
        appButtonGO.transform.localPosition = new Vector3(GetNextPositionForButton(iter++), 0f, 0f);
        appButtonGO.GetComponent<AnotherAppButton>().InitButton(app);
      }
    }

    /// <summary>
    /// Получаем позицию для кнопки
    /// </summary>
    /// <param name="idx">Индекс кнопки</param>
    private float GetNextPositionForButton(int idx)
    {
      // idx / _countAppOnPage is integer division, so Floor changes nothing; the result is the
      // page index times _pageOffset plus a slot offset centered on the page. With 5 per page,
      // 20.48 and 5: idx 0 gives -10, idx 2 gives 0, and idx 7 (page 1, slot 2) gives 20.48.
      return Mathf.Floor(idx / _countAppOnPage) * _pageOffset + (idx - Mathf.Floor(idx / _countAppOnPage) * _countAppOnPage - (_countAppOnPage - 1f) / 2f) * _appOffset;
    }

    /// <summary>
    /// Инициализация страниц
    /// </summary>
    private void InitPages()
    {
      foreach (Transform child in _anotherAppPagesParent)
      {
        Destroy(child.gameObject);        
      }
      _steps.Clear();
      _pages.Clear();
      // Resets the scroll to the first page, both in state and on screen, before the pages are
      // rebuilt.
      _currentPosition = 0;
      UpdateCameraMove(0f);

      // Rounds up so a partial page gets its own indicator: 7 apps at 5 per page give 2 pages,
      // with steps 0 and -20.48.
      int pageCount = (int) Mathf.Ceil((float) _anotherApps.Count/_countAppOnPage);
      for (int i = 0; i <= pageCount - 1; i++)
      {
        _steps.Add(-i*_pageOffset);
        var pageGO = Instantiate(_anotherAppPagesPrefab) as GameObject;
        pageGO.name = "Page" + i;
        pageGO.transform.parent = _anotherAppPagesParent;
        pageGO.transform.localPosition = new Vector3(GetNextPositionForPages(i, pageCount), 0f, 0f);
        _pages.Add(pageGO.GetComponent<tk2dSprite>());
      }

      // With no apps no pages are created, and the slider marks none.
      RefreshSlider(0);
    }

    private float GetNextPositionForPages(int idx, int count)
    {
      // Centers the indicators around 0: with 2 pages and an offset of 1 they sit at -0.5 and 0.5.
      return (idx - (count - 1f)/2f)*_pagesOffset;
    }

    /// <summary>
    /// Обновление слайдера
    /// </summary>
    private void RefreshSlider(int idx)
    {
      _pages.ForEach(a =>
      {
        a.SetSprite(PagesHollowPagesSpriteId);
      });
      // An out-of-range index leaves every indicator hollow.
      if (idx < _pages.Count)
      {
        _pages[idx].SetSprite(PagesFullPagesSpriteId);
      }
    }

    /// <summary>
    /// Скачиваем иконку
    /// </summary>
    private IEnumerator LoadIcon(AnotherApp app)
    {
      var cacheIcon = AnotherAppSerializator.StartLoadAppIcon(app);
      // Waits for the icon request to finish before turning its texture into a sprite for the
      // entry button.
      yield return cacheIcon;
      _buttonSprite.sprite = AnotherAppSerializator.LoadAppIcon(cacheIcon.texture);
    }

    private void Update()
    {
      if (_isScrollActive)
      {
        UpdateUserScroll();
      }
    }

    private void UpdateUserScroll()
    {
      _direction = GestureHelper.GetHorizontalGesture(_userScrollThreshold);
      if (_direction != GestureDirection.None && _isUp)
      {
        UserScrollCamera(_direction);
        _isUp = false;
      }
      if (!_isUp)
      {
        _isUp = MouseOrTouchInput.IsUp();
      }
    }

    public void UserScrollCamera(GestureDirection direction)
    {
      float offset = 0;

      // Left moves back towards the first page and Right forward, each only within 0 to
      // _steps.Count - 1; at either end offset stays 0 and no tween starts.
      if (direction == GestureDirection.Left && _currentPosition > 0)
      {
        offset = -_pageOffset;
        _currentPosition--;
      }
      if (direction == GestureDirection.Right && _currentPosition < _steps.Count - 1)
      {
        offset = _pageOffset;
        _currentPosition++;
      }
      RefreshSlider(_currentPosition);
      if (offset != 0)
      {
        iTween.Stop(gameObject);
        // Stops any running tween first, then animates from the current x to the page's step;
        // iTween calls UpdateCameraMove by name with each value.
        iTween.ValueTo(gameObject, iTween.Hash(
          "from", _scrollableTransform.localPosition.x,
          "to", _steps[_currentPosition],
          "easetype", iTween.EaseType.easeOutBack,
          "speed", _userScrollSpeed,
          "onupdate", "UpdateCameraMove"));
      }
    }

    private void UpdateCameraMove(float value)
    {
      // Only x changes; y and z are kept.
      _scrollableTransform.localPosition = new Vector3(value, _scrollableTransform.localPosition.y, _scrollableTransform.localPosition.z);
    }
  }
}
