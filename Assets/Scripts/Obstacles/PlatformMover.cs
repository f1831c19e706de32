using UnityEngine;
[System.Serializable]
public class PlatformMover : MonoBehaviour
{
//identifies whether this object is moving vertical or not
public bool Vert;
//locks the the maximum of the platform
private bool max;
//locks the the minimum of the platform
private bool min;
//amount the platform goes up
public int maxAmount;
//amount the platform goes down
public int minAmount;
//Xposition
private float Xpos;
//Ypostion
private float Ypos;
//step, set in editor
public float step;
//platform is moving down
public bool Down;

//platform is moving left, used if vert is false
public bool Left;

	public void Start (){
	Xpos = transform.position.x;
	Ypos = transform.position.y;
	}

	public void Update (){
	
	if(Vert){
	max = !(transform.position.y < (Ypos + maxAmount));
	}else{
	max = !(transform.position.x < (Xpos + maxAmount));
	}
	if(Vert){
	min = !(transform.position.y > (Ypos - minAmount));
	}else{
	min = !(transform.position.x > (Xpos - minAmount));
	}
if(Vert)if (!Down)if (!max){
		//vector3
		var posy = transform.position.y + step;
		var posz = transform.position;
		posz.y = posy;
		transform.position = posz;
	}else{
		//vector3
		var posya = transform.position.y - step;
		var posa = transform.position;
		posa.y = posya;
		transform.position = posa;
		Down = true;
	}else if (min){
		//vector3
		var posyb = transform.position.y + step;
		var posb = transform.position;
		posb.y = posyb;
		transform.position = posb;
		Down = false;
		}else{
		//vector3
		var posyc = transform.position.y - step;
		var posc = transform.position;
		posc.y = posyc;
		transform.position = posc;}

if(!Vert)if (!Left)if (!max){
		//vector3
		var posx = transform.position.x + step;
		var posd = transform.position;
		posd.x = posx;
		transform.position = posd;
	}else{
		//vector3
		var posax = transform.position.x - step;
		var posa1 = transform.position;
		posa1.x = posax;
		transform.position = posa1;
		Left = true;
	}else if (min){
		//vector3
		var posbx = transform.position.x + step;
		var posb1 = transform.position;
		posb1.x = posbx;
		transform.position = posb1;
		Left = false;
		}else{
		//vector3
		var posc1y = transform.position.x - step;
		var posc1 = transform.position;
		posc1.x = posc1y;
		transform.position = posc1;}
		

	}
	}
