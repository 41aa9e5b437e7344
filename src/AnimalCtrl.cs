/*
 * Drives one animal's sprite animation from a numeric state. Start builds a table of eight
 * animals, each with five sprite-name prefixes, and selects animal 1. Update restarts a finished
 * animation, together with its sound, up to two times. When the public states field differs from
 * the last applied value, Update switches prefix and frame rate. Reset re-arms the two restarts
 * once they are used up, and Stop parks the animation on the "_1" sprite set.
 */
using UnityEngine;

public class AnimalCtrl : MonoBehaviour {

	// animal `s main sprite
	public UISprite animal_sprite;
	
	// animal sprite animation component
	public UISpriteAnimation animal_anim;

	// list states
	public int states;

	// animal FrameRate
	public int frameRate;
	
	// record states
	private int _state;
	
	// sprite list
	private System.Collections.Generic.List<string> _playing;
	
	// 大きさが変わった時効果音を流す

    public AudioSource soundInflated;
	// Play sprite times
	private int playTimes = 2;

	// animal dictionary
	private System.Collections.Generic.Dictionary<int,System.Collections.Generic.List<string>> animalClips = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>>();
	
	// Use this for initialization
	void Start () 
	{
		// Both start at -1, so Update applies no state until another script writes states.
		states = -1;
		_state = -1;
		frameRate = 1;
		// The table must exist before SetAnimal, which looks up its key there; a key outside 1 to
		// 8 throws KeyNotFoundException.
		CreatAnim();
		SetAnimal = 1;
	}

	/* set animal
	 * 
	 * You can set up 8 different animal
	 * 
	 * */
	public int SetAnimal
	{
		set
		{
			_playing = animalClips[value];

			// With the "_1" prefix and 0 frames per second the animal shows a still first frame;
			// for example, animal 1 shows "Monkey1_1".
			animal_anim.namePrefix = _playing[0]+"_1";
			animal_anim.framesPerSecond = 0;
			animal_anim.RebuildSpriteList();
			animal_sprite.spriteName = _playing[0]+"_1";
		}
		
	}

	// Update is called once per frame
	void Update ()
	{
		// whether the sprite anim is playing
		if(!animal_anim.isPlaying&&playTimes>0)
		{
			// Each restart spends one of the two replays; the sound is stopped first so it always
			// restarts from the beginning.
			playTimes -= 1;
			animal_anim.Reset();
            soundInflated.Stop();
            soundInflated.Play();
        }
			
		// if has not changed, retrun
		if(states == _state)
			return;
		
		// if =0 reset states
		if(states == 0)
		{

			// States map to prefixes this way: 0 gives a still "_1" frame of prefix 0, 1 plays
			// prefix 0 at 6 fps, 2 plays prefix 1 at 6, 3 plays prefix 2 at 4, 4 plays prefix 3 at
			// 2, and 5 freezes on prefix 4.
			animal_anim.namePrefix = _playing[0]+"_1";
			animal_anim.framesPerSecond = 0;
			animal_anim.RebuildSpriteList();
			animal_sprite.spriteName = _playing[0]+"_1";
		}
		else if(states == 1)
		{
			animal_anim.namePrefix = _playing[0];
			animal_anim.framesPerSecond = 6;
			animal_anim.RebuildSpriteList();
		}
		else if(states == 2)
		{
			animal_anim.namePrefix = _playing[1];
			animal_anim.framesPerSecond = 6;
			animal_anim.RebuildSpriteList();
		}
		else if(states == 3)
		{
			animal_anim.namePrefix = _playing[2];
			animal_anim.framesPerSecond = 4;
			animal_anim.RebuildSpriteList();
		}
		else if(states == 4)
		{
			animal_anim.namePrefix = _playing[3];
			animal_anim.framesPerSecond = 2;
			animal_anim.RebuildSpriteList();
		}
		else if(states == 5)
		{
			animal_anim.namePrefix = _playing[4];
			animal_anim.framesPerSecond = 0;
			animal_anim.RebuildSpriteList();
			animal_sprite.spriteName = _playing[4];
		}
		// Recording the applied state makes each change run once; values outside 0 to 5 change
		// nothing but are still recorded.
		_state = states;
	}

	/* reset animal 
	 * 
	 * */
	public void Reset()
	{
		// This acts only after both replays are spent and the animation has stopped; it plays once
		// more and restores the count of two.
		if(!animal_anim.isPlaying&&playTimes==0)
		{
			animal_anim.Reset();
            soundInflated.Stop();
            soundInflated.Play();
            playTimes = 2;
		}
	}

	/* stop animal
	 * 
	 * */
	public void Stop()
	{
		if(states==5)
			return;
		// For example, "Dog2" becomes "Dog2_1". State 5 is skipped because its sprite is already
		// frozen.
		animal_anim.namePrefix += "_1";
		animal_anim.RebuildSpriteList();
	}
	
	

	/* animal dictionary
	 * 
	 * */
	private void CreatAnim()
	{
		// Each list keeps five prefixes in order. States 0 and 1 use index 0, and states 2 to 5
		// use indices 1 to 4.
		string[] Monkey = {"Monkey1","Monkey2","Monkey3","Monkey4","Monkey5"};
		string[] Rabbit = {"Rabbit1","Rabbit2","Rabbit3","Rabbit4","Rabbit5"};
		string[] Dog = {"Dog1","Dog2","Dog3","Dog4","Dog5"};
		string[] Fox = {"Fox1","Fox2","Fox3","Fox4","Fox5"};
		string[] Cat = {"Cat1","Cat2","Cat3","Cat4","Cat5"};
		string[] Squirrel = {"Squirrel1","Squirrel2","Squirrel3","Squirrel4","Squirrel5"};
		string[] Bear = {"Bear1","Bear2","Bear3","Bear4","Bear5"};
		string[] Panda = {"Panda1","Panda2","Panda3","Panda4","Panda5"};

		animalClips.Add(1,new System.Collections.Generic.List<string>(Monkey));
		animalClips.Add(2,new System.Collections.Generic.List<string>(Rabbit));
		animalClips.Add(3,new System.Collections.Generic.List<string>(Dog));
		animalClips.Add(4,new System.Collections.Generic.List<string>(Fox));
		animalClips.Add(5,new System.Collections.Generic.List<string>(Cat));
		animalClips.Add(6,new System.Collections.Generic.List<string>(Squirrel));
		animalClips.Add(7,new System.Collections.Generic.List<string>(Bear));
		animalClips.Add(8,new System.Collections.Generic.List<string>(Panda));
	}
}
