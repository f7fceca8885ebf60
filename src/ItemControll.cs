/*
 * Handles pickup items that take effect when the player's "vachamp" collider touches them. The id
 * picks the effect: 1, 100 and 1000 call three different weapon grants, 12 calls anBom, and 0 and
 * 2 to 11 award points with a floating score label. Each effect plays a sound, and the item then
 * goes back to the "ItemV" pool after a short delay.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class ItemControll : MonoBehaviour {
	public int id;
	Transform textSh;
	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.tag == "vachamp") {
            // Score table: ids 0, 7 and 11 give 100; 2 and 8 give 150; 3 and 9 give 200; 4 and 10
            // give 250; 5 gives 300; 6 gives 350. Any other id has no effect but the item is still
            // despawned.
            if (id == 1)
            {
				PlayerControl.Instance.anDan ();
				SoundManagerController.Instance.PlaySound (SoundTypes.anItemDan);
			} else {
				if (id == 100) {
					PlayerControl.Instance.anDan3 ();
					SoundManagerController.Instance.PlaySound (SoundTypes.anItemDan);
				} else {
					if (id == 1000) {
						PlayerControl.Instance.anDan2 ();
						SoundManagerController.Instance.PlaySound (SoundTypes.anItemDan);
					} else {
						if (id == 0) {
							PlayerControl.Instance.anDiem (100);
							TruyenText ("100");
							SoundManagerController.Instance.PlaySound (SoundTypes.anItem);
						} else {
							if (id == 2) {
								PlayerControl.Instance.anDiem (150);
								TruyenText ("150");
								SoundManagerController.Instance.PlaySound (SoundTypes.anItem);
							} else {
								if (id == 3) {
									PlayerControl.Instance.anDiem (200);
									TruyenText ("200");
									SoundManagerController.Instance.PlaySound (SoundTypes.anItem);
								} else {
									if (id == 4) {
										PlayerControl.Instance.anDiem (250);
										TruyenText ("250");
										SoundManagerController.Instance.PlaySound (SoundTypes.anItem);
									} else {
										if (id == 5) {
											PlayerControl.Instance.anDiem (300);
											TruyenText ("300");
											SoundManagerController.Instance.PlaySound (SoundTypes.anItem);
										} else {
											if (id == 6) {
												PlayerControl.Instance.anDiem (350);
												TruyenText ("350");
												SoundManagerController.Instance.PlaySound (SoundTypes.anItem);
											} else {
												if (id == 7) {
													PlayerControl.Instance.anDiem (100);
													TruyenText ("100");
													SoundManagerController.Instance.PlaySound (SoundTypes.anItem);
												} else {
													if (id == 8) {
														PlayerControl.Instance.anDiem (150);
														TruyenText ("150");
														SoundManagerController.Instance.PlaySound (SoundTypes.anItem);
													} else {
														if (id == 9) {
															PlayerControl.Instance.anDiem (200);
															TruyenText ("200");
															SoundManagerController.Instance.PlaySound (SoundTypes.anItem);
														} else {
															if (id == 10) {
																PlayerControl.Instance.anDiem (250);
																TruyenText ("250");
																SoundManagerController.Instance.PlaySound (SoundTypes.anItem);
															} else {
																if (id == 11) {
																	PlayerControl.Instance.anDiem (100);
																	SoundManagerController.Instance.PlaySound (SoundTypes.anItem);
																	TruyenText ("100");
																} else {
																	if (id == 12) {
																		PlayerControl.Instance.anBom ();
																		SoundManagerController.Instance.PlaySound (SoundTypes.anItemDan);
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}

			// The despawn waits 0.1 seconds in DestroyItem rather than running inside the trigger
			// callback.
			StartCoroutine (DestroyItem ());
		}
	}
	IEnumerator DestroyItem(){
		yield return new WaitForSeconds (0.1f);
		PoolManager.Pools ["ItemV"].Despawn (this.gameObject.transform);
	}

	/// <summary>
	/// Shows the given text in a popup spawned from the "Explosion" pool one unit above the item.
	/// The text goes on the Text component of the popup's first child.
	/// </summary>
	void TruyenText(string a){
		textSh=PoolManager.Pools ["Explosion"].Spawn (PlayerControl.Instance.txtShow,new Vector3 (transform.position.x, transform.position.y + 1, transform.position.z),Quaternion.identity);
		textSh.transform.GetChild(0).GetComponent<UnityEngine.UI.Text> ().text = a;
		// Moving the popup under the canvas can change its scale, so the scale is set back to one
		// afterwards.
		textSh.transform.SetParent (PlayerControl.Instance.Canvas);
		textSh.transform.localScale = Vector3.one;

	}
}
