using UnityEngine;



public class C_WeaponManager : MonoBehaviour {
	
	public C_Weapon 	mc_weaponLeft;
	public C_Weapon 	mc_weaponRight;
	
	// The gun on the UFO's side of the screen fires.
	public void f_Fire( C_NLO _nlo ){
		
		if( _nlo.f_GetPosCur().x < 0 ){
			mc_weaponLeft.f_Fire( _nlo );
		}
		else{
			mc_weaponRight.f_Fire( _nlo );
		}
		
	}
	
}
