/*
 * Shows or hides up to eight child animal sprites by player count, and highlights one of them
 * through its SelfUIToggle. InitAnimal may run before Start: it then only stores the count, and
 * Start applies it once the sprites are collected.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChangeAnimal : MonoBehaviour {

	private List<UISprite> sprList;//此场景下的  所有动物头像 集合
	private bool isAwake = false;
	private int number = 0;

    void Start()
    {
		sprList = new List<UISprite>( gameObject.GetComponentsInChildren<UISprite>());

		isAwake = true;
		InitAnimal (number);
    }

	//初始化 游戏 动物
	public void InitAnimal(int _playerTotal)
	{
		if(!isAwake) {
			number = _playerTotal;
			return;
		}

		number = _playerTotal;

		// Sprite i shows only when the count exceeds i, so a count of 3 enables indices 0 to 2.
		sprList[0].enabled = _playerTotal > 0 ? true : false;
		sprList[1].enabled = _playerTotal > 1 ? true : false;
		sprList[2].enabled = _playerTotal > 2 ? true : false;
		sprList[3].enabled = _playerTotal > 3 ? true : false;
		sprList[4].enabled = _playerTotal > 4 ? true : false;
		sprList[5].enabled = _playerTotal > 5 ? true : false;
		sprList[6].enabled = _playerTotal > 6 ? true : false;
		sprList[7].enabled = _playerTotal > 7 ? true : false;
	}

	//改变 游戏 动物状态(高亮)
	public void ChangeTo(int _animal)
	{
		// Indices past the end of the list are ignored.
		if(_animal >= sprList.Count) {
			return;
		}

		UISprite _sprite = sprList[_animal];
		SelfUIToggle _toggle = _sprite.GetComponent<SelfUIToggle>();
		_toggle.value = true;
	}
}
