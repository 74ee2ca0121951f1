/*
 * Builds a whole playfield from level or race-track data. generateLevel reads a grid of tile IDs,
 * a parallel grid of dir values and a grid of refID values. It walks that grid inside a one-tile
 * border ring and creates prefabs at computed world positions for floors, edges, curves, spikes,
 * pickups, creatures, triggers, and start and exit points. Counters shared across the walk decide
 * where grass and flowers grow and make spike meshes alternate. Afterwards it passes the start
 * position and grid size to the level, race and camera components, builds the sky through
 * generateBackground, merges the spawned pieces through mergeMesh holders found by name, and
 * removes holders and components the level does not use.
 */
using UnityEngine;

[System.Serializable]
public class levelSetup : MonoBehaviour {
	
	/// <summary>
	/// Used for the four large border blocks around the playfield and for the floor of each solid
	/// tile (ID 1, dir 0), scaled by tileHeight.
	/// </summary>
	public GameObject tileObj;
	
	/// <summary>
	/// The decoration placed on ID 1 tiles with dir 1 or 2: the basket in zones 1 and 4, the jelly
	/// blob in zone 2 and the candles in zone 3.
	/// </summary>
	public GameObject hangingBasketObj;
	public GameObject candlesObj;
	public GameObject jellyBlobObj;
	public GameObject arrowObj;
	public GameObject coinObj;
	public GameObject coinRimObj;
	public GameObject statueObj;
	public GameObject snapperObj;

	public GameObject cakeObj;
	public GameObject springBlobObj;
	public GameObject jellyfishObj;
	public GameObject chainBallObj;
	public GameObject jellyPyramidObj;
	/// <summary>
	/// Swapped onto every second spike display piece in the level, so displays alternate between
	/// their own mesh and this one.
	/// </summary>
	public Mesh spikeMesh;
	public GameObject godObj;
	public GameObject suckerObj;
	public GameObject frogObj;

	/// <summary>
	/// Lava pieces for ID 12: the inner piece for dir 0, the wave piece for any other dir, plus a
	/// fireball when dir is 2 or more.
	/// </summary>
	public GameObject lavaWaveObj;
	public GameObject lavaInnerObj;
	public GameObject fireBallObj;

	public GameObject tweetObj;
	public GameObject flowerPink1Obj;
	public GameObject flowerPink2Obj;
	public GameObject grassSway1Obj;
	public GameObject grassSway2Obj;
	/// <summary>
	/// The outer and inner sway variants go on curved tiles: inner for ID 2, outer for ID 3. The
	/// plain sway pair grows along straight edges.
	/// </summary>
	public GameObject grassSwayOuter1Obj;
	public GameObject grassSwayOuter2Obj;
	public GameObject grassSwayInner1Obj;
	public GameObject grassSwayInner2Obj;
	public GameObject gardenBG1Obj;
	public GameObject gardenBG2Obj;
	
	public GameObject dragonObj;
	/// <summary>
	/// Serves as the race check point on ID 14 race tiles and as the teleporter for ID 7 with dir 4
	/// to 6.
	/// </summary>
	public GameObject triggerObj;
	
	/// <summary>
	/// The tower model and its separate collider object are always spawned as a pair at the same
	/// point for ID 5 with dir 0 or 1.
	/// </summary>
	public GameObject towerObj;
	public GameObject towerCOL;
	
	public GameObject windMillObj;
	public GameObject treeObj;
	/// <summary>
	/// Curved floor and edge pairs for ID 2 (inner) and ID 3 (outer). The two straight edge prefabs
	/// are chosen at random for each side.
	/// </summary>
	public GameObject tileCurvedObj;
	public GameObject platformEdgeCurvedObj;
	public GameObject tileCurvedOuterObj;
	public GameObject platformEdgeCurvedOuterObj;
	public GameObject platformEdgeObj;
	public GameObject platformEdgeObj2;
	public GameObject exitBubbleObj;
	/// <summary>
	/// Placed on a tile's lower side in place of a straight edge. The blob ceiling replaces it in
	/// zone 2.
	/// </summary>
	public GameObject platformUnderSideObj;
	public GameObject platformBlobCeilingObj;
	public GameObject skyObj;
	/// <summary>
	/// The spike and its separate display piece are spawned in pairs on spiked curves and on ID 4
	/// spike strips.
	/// </summary>
	public GameObject spikeObj;
	public GameObject spikeDisplayObj;
	public GameObject bumbleCatObj;
	public GameObject windFlowerObj;
	
	/// <summary>
	/// Read as arrowTex[zone-1] whenever an arrow is placed, so it needs one entry for every zone
	/// that has ID 14 tiles.
	/// </summary>
	public Texture[] arrowTex;
	/// <summary>
	/// Overwritten in generateLevel with the object tagged MainCamera for scene types 0, 2 and 20.
	/// </summary>
	public GameObject cam;
	
	/// <summary>
	/// The object tagged Main, cached in Awake. Its mainControl supplies jelly scores, coin states
	/// and the golden-arrow and checkpoint switches read in generateLevel.
	/// </summary>
	private GameObject main;
	
	/// <summary>
	/// Rebuilt by every generateLevel call as ten slots of four floats. Each dragon placed with dir
	/// below 2 stores its x, z, dir and refID in the next slot.
	/// </summary>
	public UnityScript.Lang.Array [] dragonData;
	
	/// <summary>
	/// Selects the build mode. Values 0, 2 and 20 get the border blocks, ring edges, camera setup
	/// and a second sky. Value 0 hands the start to levelControl and 20 hands it to raceControl;
	/// both 0 and 20 merge arrow meshes. Value 1 lengthens straight teleporters.
	/// </summary>
	public int sceneType;
	
	/// <summary>
	/// Must run before generateLevel, since every mainControl lookup there goes through main. If no
	/// object carries the Main tag, FindWithTag returns null.
	/// </summary>
	public void  Awake (){
		main = GameObject.FindWithTag("Main");
	}

	/// <summary>
	/// Builds level currentLevel in the given zone. Values of 50 and above select race track
	/// currentLevel-50 instead. frenzy is passed on to creatures and decides whether lavaLoc
	/// starts. Each tile's content and edges come only from its ID, dir and refID and from the ID
	/// and dir of its four interior neighbours.
	/// </summary>
	public void  generateLevel ( int currentLevel , int zone , int frenzy  ){
		int i = 0;
		GameObject tempObj = null;
		bool  addPoint = false;
		bool  raceTrack = false;
		int totalTiles=0;
		int tileTotal=0;
		int tileObjCount=0;
		Vector3 startingPos = Vector3.zero;
		int j = 0;
		// Every position comes from these three: tileSize 2.5, halfTile 1.25 and tileHeight 6.25.
		// tileHeight also serves as the base scale of most spawned pieces.
		float tileSize = 2.5f;
		float halfTile = tileSize * 0.5f;
		float tileHeight = tileSize * 2.5f;
		// platformCounter raises each later spring blob, exitCount numbers exit bubbles,
		// dragonCount indexes dragonData, and raceCount becomes raceControl's racePointTotal.
		int platformCounter = 0;
		int exitCount = 0;
		int dragonCount = 0;
		int raceCount = 0;
		int[] jellyScore = null;
		// tog records whether any arrow was placed and showArrowCoin whether one had refID 9. At
		// the end they decide which arrow holders are merged and which are destroyed.
		bool  tog = false;
		bool  showArrowCoin = false;
		dragonData = new UnityScript.Lang.Array[10];
		for (i=0;i<10;i+=1) {
			dragonData[i] = new float[4];
		}
		
		// Levels 1 to 49 read jelly scores from mainControl. Level 0 gets six zeros, so no
		// jellyfish speeds up. Race tracks leave jellyScore null.
		if (currentLevel<50) {
			if(currentLevel>0) {
				jellyScore = (main.GetComponent("mainControl") as mainControl).getJellyScore(currentLevel);
			} else {
				jellyScore = new int[6];
			}
		}
		// The four arrays hold tile IDs, dir per tile, refID per tile, and settings whose first
		// two values are the interior width and height in tiles.
		UnityScript.Lang.Array [] levelset = new UnityScript.Lang.Array[4];
		if(currentLevel<50) {
			levelset =  (GetComponent("levelData") as levelData).setLevel(currentLevel);
		} else {
			levelset =  (GetComponent("raceData") as raceData).setTrack(currentLevel-50);
			raceTrack = true;
		}
		int[] setting;
		setting = (int[])levelset[3].ToBuiltin(typeof(int));
		int tilesAcross = setting[0];
		int tilesDown = setting[1];
		int pointCount = 3;
		int objectCount = 0;
		int objectNum = 2;
		int coins = 1;
		// Only levels below 36 read their coin state from mainControl. All others keep 1, which
		// places the coin rim instead of a coin and keeps refID 9 arrows hidden outside races.
		if(currentLevel<36) {
			coins = (main.GetComponent("mainControl") as mainControl).coins[currentLevel];
		}
		int[] levelMap;
		levelMap = (int[])levelset[0].ToBuiltin(typeof(int));
		
		// Four big tileObj blocks frame the grid on the top, bottom, left and right. With
		// tilesAcross 10, the top block sits at x 15, z 1.25 and is scaled to 100 by 18.75 by
		// 6.25. The bottom pass also moves and rescales the scene object named edgeBlock to the
		// bottom block's position.
		if(sceneType == 0 || sceneType == 2 || sceneType == 20) {
			for (i=0;i<4;i+=1) {
				Vector3 blockPos = new Vector3();
				float blockTileAcross = 0;
				float blockTileDown = 0;
				if(i==0) {
					blockPos = new Vector3((tilesAcross+2)*halfTile,0,halfTile);
					blockTileAcross = (tilesAcross+6) * tileHeight;
					blockTileDown = tileHeight*3;
				}
				if(i==1) {
					blockPos = new Vector3((tilesAcross+2)*halfTile,0,(tilesDown+2)*-tileSize-halfTile);
					blockTileAcross = (tilesAcross+6) * tileHeight;
					blockTileDown = tileHeight*3;
					GameObject.Find("edgeBlock").transform.position = blockPos;
					float tex = (tilesAcross+6) * tileSize;
					GameObject.Find("edgeBlock").transform.localScale = new Vector3(tex,tileSize,tileSize*3);
				}
				if(i==2) {
					// The side blocks sit halfway down the grid. With tilesDown 6, the left block
					// is at x -1.25, z -10, and its height scale is 6 × 6.25 = 37.5.
					blockPos = new Vector3(halfTile * -1,0,(tilesDown+2)*(halfTile * -1));
					blockTileAcross = tileHeight *3;
					blockTileDown = tilesDown * tileHeight;

				}
				if(i==3) {
					blockPos = new Vector3((tilesAcross+2) * tileSize + halfTile,0,(tilesDown+2)*(halfTile * -1));
					blockTileAcross = tileHeight *3;
					blockTileDown = tilesDown * tileHeight;

				}
				tempObj = Instantiate(tileObj,blockPos,transform.rotation) as GameObject;
				tempObj.transform.localScale = new Vector3(blockTileAcross,blockTileDown,tileHeight);
			}
		}
		// Walks tilesDown+2 rows by tilesAcross+2 columns, so the interior is wrapped in a
		// one-tile ring. Interior cells map to the data arrays in row-major order through
		// totalTiles, which advances only for non-ring cells at the bottom of the loop.
		for (j=0;j<tilesDown+2;j+=1) {
			for (i=0;i<tilesAcross+2;i+=1) {
				bool spawnFlower = false;
				bool spawnGrass = false;
				bool edgeTile = false;
				// Counts every cell, ring included. When the count reaches objectNum, this cell
				// may grow grass and the next gap is re-rolled: Ceil(Random.value*2)+2 gives 3 or
				// 4, or 2 when Random.value is exactly 0.
				objectCount+=1;
				if(objectCount>=objectNum) {
					objectNum = (int)(Mathf.Ceil(Random.value*2)+2);
					spawnGrass = true;
					objectCount = 0;
				}
				// A cell is on the ring when it is in the first or last row or column.
				if(j==0 || j ==tilesDown+1 || i==0 || i== tilesAcross+1) {
					edgeTile = true;
				}
				int ID;
				int dir = 0;
				int refID = 0;
				int[] crossSection = null;
				int[] reference = null;
				// Columns run along +x and rows along -z from the origin. For i 2, j 3 the centre
				// is x 6.25, z -8.75.
				float xPos = (i * tileSize)+halfTile;
				float yPos = (j * -tileSize)-halfTile;
				Vector3 tilePos = new Vector3(xPos,0,yPos);
				// Ring cells get ID 100 and keep dir and refID at 0, so none of the ID branches
				// below match them. The data arrays are converted again for every interior cell.
				if (edgeTile) {
					ID = 100;
				} else {
					ID = levelMap[totalTiles];
					crossSection = (int[])levelset[1].ToBuiltin(typeof(int));
					dir = crossSection[totalTiles];
					reference = (int[])levelset[2].ToBuiltin(typeof(int));
					refID = reference[totalTiles];
				}
				// dir 2 moves the decoration half a tile in +x and -z, onto the corner shared with
				// the neighbouring tiles. Many IDs below use this same corner shift for their
				// second dir value. Zones other than 1 to 4 place nothing.
				if (ID == 1 && dir >=1 && dir<=2) {
					GameObject tempOject = null;
					Vector3 basketPos = tilePos;
					if(dir==2) {
						basketPos.x +=halfTile;
						basketPos.z -=halfTile;
					}
					switch(zone) {
					case 1:
						basketPos.z +=halfTile*0.1f;
						tempOject = Instantiate(hangingBasketObj,basketPos,transform.rotation) as GameObject;
						break;
					case 2:
						basketPos.z -=halfTile*0.1f;
						tempOject = Instantiate(jellyBlobObj,basketPos,transform.rotation) as GameObject;
						break;
					case 3:
						basketPos.z +=halfTile*0.275f;	
						tempOject = Instantiate(candlesObj,basketPos,transform.rotation) as GameObject;
						break;
					case 4:
						basketPos.z +=halfTile*0.1f;
						tempOject = Instantiate(hangingBasketObj,basketPos,transform.rotation) as GameObject;
						break;
					}
				}
				// ID 5 picks a structure by dir: 0 and 1 a tower with its collider, 2 a windmill,
				// 3 to 5 a tree, 6 and 7 a spring blob, 8 to 11 a jelly pyramid, 12 and 13 a chain
				// ball, and 14 a statue.
				if (ID == 5) {
					GameObject tempOject = null;
					GameObject tempOject2 = null;
					
					Vector3 tiki = tilePos;
					// dir 0 pushes the tower half a tile toward -z and dir 1 toward +z. For dir 1,
					// both pieces are then turned to yaw 180 so the collider stays aligned with
					// the model.
					if(dir ==0 || dir ==1) {
						if(dir==0) {
							tiki.z -=halfTile;
						}
						if(dir==1) {
							tiki.z += halfTile;
						}

						tempOject = Instantiate(towerObj,tiki,transform.rotation) as GameObject;
						tempOject2 = Instantiate(towerCOL,tiki,transform.rotation) as GameObject;
						if(dir==1) {
							Vector3 towerAngles = tempOject.transform.localEulerAngles;
							towerAngles.y = 180;
							tempOject.transform.localEulerAngles = towerAngles;
							towerAngles = tempOject2.transform.localEulerAngles;
							towerAngles.y = 180;
							tempOject2.transform.localEulerAngles = towerAngles;
						}
					}
					if(dir==2) {
						tempOject = Instantiate(windMillObj,tiki,transform.rotation) as GameObject;
						(tempOject.GetComponent("windMillControl") as windMillControl).setType(refID,zone,frenzy);
					}
					// dir 3, 4 and 5 nudge the tree toward -z, -x and +x and pass tree type 0, 1
					// and 2.
					if(dir >=3 && dir<=5) {
						if(dir==3) {
							tiki.z-=halfTile;
						}
						if(dir==4) {
							tiki.x -=halfTile;
						}
						if(dir==5) {
							tiki.x +=halfTile;
						}
						tempOject = Instantiate(treeObj,tiki,transform.rotation) as GameObject;
						(tempOject.GetComponent("treeControl") as treeControl).setType(zone,(dir-3));
					}
					if(dir == 6 || dir == 7) {
						if(dir==7) {
							tiki.x +=halfTile;
							tiki.z -=halfTile;
						}
						// Each spring blob sits 3 units up plus 0.1 per spring blob placed before
						// it. The first is at y 3 and the third at y 3.2, so no two share a
						// height.
						tiki.y += (3+(platformCounter*0.1f));
						tempOject = Instantiate(springBlobObj,tiki,transform.rotation) as GameObject;
						platformCounter+=1;
					}
					// Pyramid type is dir-8, so 0 to 3.
					if(dir>=8 && dir<=11) {
						tempOject = Instantiate(jellyPyramidObj,tiki,transform.rotation) as GameObject;
						(tempOject.GetComponent("jellyPyramidControl") as jellyPyramidControl).setType(dir-8);
					}
					// The chain ball moves half a tile toward +z at ground height, with type
					// dir-12, so 0 or 1.
					if(dir == 12 || dir == 13) {
						tiki.z +=halfTile;
						tiki.y=0;
						tempOject = Instantiate(chainBallObj,tiki,transform.rotation) as GameObject;
						(tempOject.GetComponent("chainBallControl") as chainBallControl).setType(dir-12);
					}
					if(dir==14) {
						tiki.y=1.9f;
						tiki.z+=halfTile*1.1f;
						tiki.x+=halfTile;
						tempOject = Instantiate(statueObj,tiki,transform.rotation) as GameObject;
					}
				}
				
				// Every interior cell goes through the edge pass. wallSubtract has one slot per
				// side: 0 upper (+z), 1 lower (-z), 2 left (-x), 3 right (+x). A value of 1 puts
				// an edge on that side. A value of 2 puts it just past the opposite side, which is
				// how cells next to the ring get an edge facing it.
				if (ID < 100) {
					int[] wallSubtract;
					wallSubtract = new int[4];
					// Only a solid tile (ID 1, dir 0) gets a floor block and neighbour-based
					// edges. A side gets an edge when its neighbour is anything but another solid
					// tile. Neighbour ID 3 never causes one, and neighbour ID 2 causes one only
					// for dir values outside the four listed for that side.
					if(ID==1 && dir==0) {
						GameObject tempTile = Instantiate(tileObj,tilePos,transform.rotation) as GameObject;
						tempTile.transform.localScale = new Vector3(tileHeight,tileHeight,tileHeight);
						int neighbor;
						int neighborDir;
						// The bounds keep the lookup inside the interior. On the first interior
						// row the cell above is ring, so no upper edge is added there. With
						// tilesAcross 6, the cell at totalTiles 8 reads its upper neighbour at
						// index 2.
						if(j>=2 && j<=tilesDown) {
							neighbor = levelMap[totalTiles-tilesAcross];
							neighborDir = crossSection[totalTiles-tilesAcross];
							if(neighbor!=1 || (neighbor==1 && neighborDir>0)) {
								switch(neighbor) {
								case 2:
									break;
								case 3:
									break;	
								default:
									wallSubtract[0]=1;
									break;	
								}
								if(neighbor==2) {
									if(neighborDir!=2 && neighborDir!=3 && neighborDir!=6 && neighborDir!=7) {
										wallSubtract[0]=1;
									}
								}
							}
							// A neighbour with ID 4 or 12 cancels both grass and flower for this
							// cell, though a flower can still be set later by the cadence below.
							if(neighbor ==4 || neighbor ==12) {
								spawnFlower = false;
								spawnGrass = false;
							}
						}
						// Lower neighbour, one row further in the arrays. It is checked only up to
						// the second-to-last interior row, since the last row borders the ring.
						if(j>=1 && j<=tilesDown-1) {
							neighbor = levelMap[totalTiles+tilesAcross];
							neighborDir = crossSection[totalTiles+tilesAcross];
							if(neighbor!=1 || (neighbor==1 && neighborDir>0)) {
								switch(neighbor) {
								case 2:
									break;
								case 3:
									break;	
								default:
									wallSubtract[1]=1;
									break;	
								}
								if(neighbor==2) {
									if(neighborDir!=0 && neighborDir!=1 && neighborDir!=4 && neighborDir!=5) {
										wallSubtract[1]=1;
									}
								}
							}
							if(neighbor ==4 || neighbor ==12) {
								spawnFlower = false;
								spawnGrass = false;
							}
							
						}
						// Left neighbour at the previous index, checked from the second interior
						// column on.
						if(i>=2 && i<= tilesAcross) {
							neighbor = levelMap[totalTiles-1];
							neighborDir = crossSection[totalTiles-1];
							if(neighbor!=1 || (neighbor==1 && neighborDir>0)) {
								switch(neighbor) {
								case 2:
									break;
								case 3:
									break;	
								default:
									wallSubtract[2]=1;
									break;	
								}
								if(neighbor==2) {
									if(neighborDir!=1 && neighborDir!=2 && neighborDir!=5 && neighborDir!=6) {
										wallSubtract[2]=1;
									}
								}
							}
							if(neighbor ==4 || neighbor ==12) {
								spawnFlower = false;
								spawnGrass = false;
							}

						}
						// Right neighbour at the next index, checked up to the second-to-last
						// interior column.
						if(i>=1 && i<= tilesAcross-1) {
							neighbor = levelMap[totalTiles+1];
							neighborDir = crossSection[totalTiles+1];
							if(neighbor!=1 || (neighbor==1 && neighborDir>0)) {
								switch(neighbor) {
								case 2:
									break;
								case 3:
									break;	
								default:
									wallSubtract[3]=1;
									break;	
								}
								if(neighbor==2) {
									if(neighborDir!=0 && neighborDir!=3 && neighborDir!=4 && neighborDir!=7) {
										wallSubtract[3]=1;
									}
								}
							}
							if(neighbor ==4 || neighbor ==12) {
								spawnFlower = false;
								spawnGrass = false;
							}

						}
					}
					// Open cells (empty, non-solid ID 1, and IDs 4 to 7 and 8 up) on the outermost
					// interior rows or columns get value 2 in the slot opposite the ring. The
					// placement below moves that edge onto the ring-facing side. For example, i 1
					// sets slot 3, which lands on the left.
					if(sceneType == 0 || sceneType == 2 || sceneType == 20) {
						if(ID==0 ||(ID==1 && dir >0) || ID==4 || ID==5 || ID==6 || ID==7|| ID>=8) {
							if(i==1) {
								wallSubtract[3]=2;
							}
							if(i==tilesAcross) {
								wallSubtract[2]=2;
							}
							if(j==1) {
								wallSubtract[1]=2;
							}
							if(j==tilesDown) {
								wallSubtract[0]=2;
							}
						}
					}
					// Curved tiles on the outer interior rows or columns get the same ring edges,
					// but only for the dir values listed for each side. ID 2 and ID 3 use
					// complementary dir sets on every side.
					if(ID==2 || ID==3) {
						if(i==1) {
							if(ID==3) {
								if(dir==0 || dir ==3 || dir==4|| dir==7) {
									wallSubtract[3]=2;
								}
							} else {
								if(dir==1 || dir ==2 || dir==5|| dir==6) {
									wallSubtract[3]=2;
								}
							}
						}
						if(i==tilesAcross) {
							if(ID==3) {
								if(dir==1 || dir ==2 || dir==5|| dir==6) {
									wallSubtract[2]=2;
								}
							} else {
								if(dir==0 || dir ==3 || dir==4|| dir==7) {
									wallSubtract[2]=2;
								}
							}
						}
						if(j==1) {
							if(ID==3) {
								if(dir==0 || dir ==1 || dir==4|| dir==5) {
									wallSubtract[1]=2;
								}
							} else {
								if(dir==2 || dir ==3 || dir==6|| dir==7) {
									wallSubtract[1]=2;
								}
							}
						}
						if(j==tilesDown) {
							if(ID==3) {
								if(dir==2 || dir ==3 || dir==6|| dir==7) {
									wallSubtract[0]=2;
								}
							} else {
								if(dir==0 || dir ==1 || dir==4|| dir==5) {
									wallSubtract[0]=2;
								}
							}
						}
						
						
					}
					// Straight edges are scaled to tileHeight*1.23, which is 7.6875.
					float tileHeightVar = tileHeight * 1.23f;
					// Every interior cell outside zone 2 counts toward the flower cadence. When
					// the count reaches pointCount, this cell is flagged and the next gap is
					// re-rolled to 4 to 6. In zone 2 the count stays at 0 and never equals
					// pointCount, which is at least 2, so no flowers are flagged there.
					if (zone!=2) {
						tileTotal+=1;
					}
					if(tileTotal==pointCount) {
						pointCount = (int)(Mathf.Ceil(Random.value*3)+3);
						tileTotal = 0;
						spawnFlower = true;
					}
					
					// The grass and flower flags are shared by the four sides. A side that clears
					// them also clears them for every later side in this cell.
					for(int k=0; k<4; k+=1) {
						
						if(wallSubtract[k] > 0) {
							float heightAdjust = 1.75f;
							int rot = 0;
							Vector3 wallPos = tilePos;
							wallPos.y = heightAdjust; 
							int drop = 0;
							
							// Worked for a cell at z -8.75: the upper edge goes to -7.875. With
							// value 2 it moves a full tile to -10.375, just past the cell's lower
							// border at -10.
							if(k==0) {
								wallPos.z +=halfTile * 0.7f;
								rot = 180;
								if(wallSubtract[k] == 2) {
									wallPos.z -= tileSize;
								}
							}
							// The lower side (drop 1) gets the underside piece instead of a
							// straight edge. It clears grass and flowers for this side and for the
							// left and right sides after it.
							if(k==1) {
								wallPos.z -=halfTile *0.9f;
								drop = 1;
								rot = 180;
								if(wallSubtract[k] == 2) {
									wallPos.z +=tileSize;
								}
								spawnGrass = false;
								spawnFlower =false;
							}
							if(k==2) {
								wallPos.x -=halfTile * 0.7f;
								rot = 90;
								if(wallSubtract[k] == 2) {
									wallPos.x +=tileSize;
								}
							}
							if(k==3) {
								wallPos.x +=halfTile * 0.7f;
								rot = 270;
								if(wallSubtract[k] == 2) {
									wallPos.x -=tileSize;
								}
							}
							GameObject tempOject = null;
							GameObject flower = null;
							// In zone 3 the upper side clears the flower flag, so it carries no
							// flower and neither do the sides after it.
							if(zone==3) {
								if(k==0) {
									spawnFlower =false;
								}
							}
							// The flower is spawned at the edge position now and offset further
							// after the edge exists, because outside zone 3 it copies the edge's
							// rotation.
							if(spawnFlower) {
								int detRand = (int)Mathf.Ceil(Random.value*2);
								
								// Zone 3 always uses the first flower prefab. This matches the end
								// of generateLevel, where meshFlower2 is destroyed for zone 3.
								if(detRand==1 || zone==3) {
									flower = Instantiate(flowerPink1Obj,wallPos,transform.rotation) as GameObject;
								} else {
									flower = Instantiate(flowerPink2Obj,wallPos,transform.rotation) as GameObject;
								}
							}
							// Straight sides pick one of the two edge prefabs with roughly even
							// odds.
							if (drop == 0) {
								int treeTemp = (int)(Mathf.Ceil(Random.value*2)-1);
								
								if(treeTemp==0) {
									tempOject = Instantiate(platformEdgeObj,wallPos,transform.rotation) as GameObject;
								}
								if(treeTemp==1) {
									tempOject = Instantiate(platformEdgeObj2,wallPos,transform.rotation) as GameObject;
								}
								tempOject.transform.localScale = new Vector3(tileHeightVar,tileHeightVar,tileHeightVar);
							}
							// The zone 2 ceiling is scaled by plain tileHeight. The underside is
							// scaled 1.35 times on x and y only.
							if(drop == 1) {
								if(zone == 2) {
									tempOject = Instantiate(platformBlobCeilingObj,wallPos,transform.rotation) as GameObject;
									tempOject.transform.localScale = new Vector3(tileHeight*1,tileHeight*1,tileHeight*1);
								} else {
									tempOject = Instantiate(platformUnderSideObj,wallPos,transform.rotation) as GameObject;
									tempOject.transform.localScale = new Vector3(tileHeight*1.35f,tileHeight*1.35f,tileHeight);
									
								}
							}
							// Each edge piece then takes its side's yaw: 180 for upper and lower,
							// 90 for left and 270 for right.
							Vector3 edgeAngles = tempOject.transform.localEulerAngles;
							edgeAngles.y = rot;
							tempOject.transform.localEulerAngles = edgeAngles;
							
							// Grass hangs below the edge at y -3, or stands above it at y 3 in
							// zone 3. It is pushed outward by 0.85 of a half tile (0.75 in zone 3)
							// and scaled up by 1.35. The lower side never reaches here, because it
							// clears spawnGrass first.
							if(spawnGrass) {
								GameObject tempOject2=null;
								int detRand2 = (int)Mathf.Ceil(Random.value*2);
								Vector3 grassPos = wallPos;
								float moveAmt;
								if (zone!=3) {
									grassPos.y = -3;
									moveAmt = halfTile*0.85f;
								} else {
									grassPos.y = 3;
									moveAmt = halfTile*0.75f;
								}
								if(detRand2 ==1) {
									tempOject2 = Instantiate(grassSway1Obj,grassPos,transform.rotation) as GameObject;
								} else {
									tempOject2 = Instantiate(grassSway2Obj,grassPos,transform.rotation) as GameObject;
								}
								float tempRot = 180;
								Vector3 moveIt = Vector3.zero;
								if(k==0)  {
									moveIt = new Vector3(0,0,moveAmt);
								}
								if(k==2) {
									moveIt = new Vector3(-moveAmt,0,0);
									tempRot = 90;
								}
								if(k==3) {
									moveIt = new Vector3(moveAmt,0,0);
									tempRot = 270;
								}
								Vector3 grassAngles = tempOject2.transform.localEulerAngles;
								grassAngles.y = tempRot;
								tempOject2.transform.localEulerAngles = grassAngles;
								tempOject2.transform.localScale *=1.35f;
								tempOject2.transform.position+=moveIt;
							}
							if(spawnFlower) {
								// The flower drops 2 units below the edge, or 4 in zone 3, where
								// it also keeps its own rotation.
								float dropY = -2;
								if(zone!=3) {
									flower.transform.rotation = tempOject.transform.rotation;
								} else {
									if(drop==1) {
										dropY = -4;
									} else {
										dropY = -4;
									}
								}
								// Random sideways jitter in steps of 0.125. Ceil(Random.value*8)
								// is normally 1 to 8, so the offset runs from -0.5 to 0.375.
								float posAdj = (Mathf.Ceil(Random.value*8)-5)*(tileSize*0.05f);
								float tmp1 =0;
								// Outward distance is 1.1875 outside zone 3. In zone 3 it is
								// 1.6875, or 1.325 on the left and right. On the lower side it is
								// cut to 0.76 of that.
								if(zone !=3) {
									tmp1 = halfTile*0.95f;
								} else {
									tmp1 = halfTile*1.35f;
									if(k==2 || k ==3) {
										tmp1 = halfTile*1.06f;
									}
								}
								Vector3 flowPos = new Vector3();
								if(k==0) flowPos = new Vector3(posAdj,dropY,tmp1);
								if(k==1) flowPos = new Vector3(posAdj,dropY,-(tmp1*0.76f));
								if(k==2) flowPos = new Vector3(-tmp1,dropY,posAdj);
								if(k==3) flowPos = new Vector3(tmp1,dropY,posAdj);
								flower.transform.position += flowPos;
								// Zone 3 flowers are set to scale 6 and mirrored on x on the right
								// side.
								if(zone == 3) {
									float flowerSize = 6;
									if(k!=3) {
										flower.transform.localScale = new Vector3(flowerSize,flowerSize,flowerSize);
									} else {
										flower.transform.localScale = new Vector3(-flowerSize,flowerSize,flowerSize);
									}
								}
							}
						}
					}
				}
				// ID 2 uses the inner curve pieces and ID 3 the outer ones. dir modulo 4 sets the
				// yaw in quarter turns, and ID 3 adds half a turn. dir 4 to 7 are spiked forms of
				// dir 0 to 3. Spiked curves and all zone 2 curves get no grass.
				if(ID==2 || ID ==3) {
					GameObject curve = null;
					if(ID == 2) {
						curve = Instantiate(tileCurvedObj,tilePos,transform.rotation) as GameObject;
					}
					if(ID == 3) {
						curve = Instantiate(tileCurvedOuterObj,tilePos,transform.rotation) as GameObject;
					}
					
					if(dir>=4 || zone==2) {
						spawnGrass = false;
					}
					curve.transform.localScale = new Vector3(tileHeight,tileHeight,tileHeight);
					Vector3 curvePos = tilePos;
					curvePos.y = 1.75f;
					GameObject curve2 = null;
					if(ID==2) {
						curve2 = Instantiate(platformEdgeCurvedObj,curvePos,transform.rotation) as GameObject;
					}
					if(ID==3) {
						curve2 = Instantiate(platformEdgeCurvedOuterObj,curvePos,transform.rotation) as GameObject;
					}
					
					// Curved edges are scaled to tileHeight*1.3, which is 8.125.
					float tileHeightVar = tileHeight * 1.3f;
					curve2.transform.localScale = new Vector3(tileHeightVar,tileHeightVar,tileHeightVar);
					int rot = 0;
					
					if(dir==1 || dir==5) {
						rot = 90;
					}
					if(dir==2 || dir==6) {
						rot = 180;
					}
					if(dir==3 || dir==7) {
						rot = 270;
					}
					if(ID==3) {
						rot+=180;
					}
					Vector3 curveAngles = curve.transform.localEulerAngles;
					curveAngles.y = rot;
					curve.transform.localEulerAngles = curveAngles;
					curveAngles = curve2.transform.localEulerAngles;
					curveAngles.y = rot;
					curve2.transform.localEulerAngles = curveAngles;
					// The spike yaw is (dir-4)*90+135, minus 180 for ID 3. ID 2 with dir 5 faces
					// 225, and ID 3 with dir 5 faces 45. The spike then moves along its own
					// forward axis: back 0.625 for ID 2 or ahead 0.75 for ID 3.
					if(dir>=4) {
						Vector3 spikePos = tilePos;
						GameObject temp1 = Instantiate(spikeObj,spikePos,transform.rotation) as GameObject;
						Quaternion spikeRot = temp1.transform.localRotation;
						spikeRot.x = 90;
						temp1.transform.localRotation = spikeRot;
						var tempValYY = (dir-4) * 90 + 45+90;
						if(ID==3) {
							tempValYY-=180;
						}
						Vector3 spikeAngles = temp1.transform.localEulerAngles;
						spikeAngles.y = tempValYY;
						temp1.transform.localEulerAngles = spikeAngles;
						if(ID==2) {
							temp1.transform.Translate(-Vector3.forward * (tileSize * 0.25f));
						} else {
							temp1.transform.Translate(Vector3.forward * (tileSize *0.3f));
						}
						// The display piece copies the spike's rotation and is pushed half a tile
						// ahead for ID 3. It is then tipped 90 degrees on x and 180 on z.
						GameObject temp2 = Instantiate(spikeDisplayObj,spikePos,transform.rotation) as GameObject;
						temp2.transform.rotation = temp1.transform.rotation;
						if(ID==3) {
							temp2.transform.position = temp2.transform.position + temp2.transform.forward * halfTile;
						}
						Vector3 displayAngles = temp2.transform.localEulerAngles;
						displayAngles.x = displayAngles.x+90;
						temp2.transform.localEulerAngles = displayAngles;
						displayAngles = temp2.transform.localEulerAngles;
						displayAngles.z = displayAngles.z+180;
						temp2.transform.localEulerAngles = displayAngles;
						// addPoint flips after every spike display in the level, on curves and ID
						// 4 strips alike, so every second display gets spikeMesh.
						if(addPoint) {
							(temp2.GetComponent(typeof(MeshFilter)) as MeshFilter).mesh = spikeMesh;
						}
						addPoint = !addPoint;
					}
					// Curve grass takes the curve's quarter-turn yaw minus 45, plus 180 for outer
					// curves. For ID 2 with dir 1, the yaw is 45.
					if(spawnGrass) {
						GameObject tempOject3=null;
						int detRand2 = (int)Mathf.Ceil(Random.value*2);
						Vector3 grassPos = tilePos;
						if(zone!=3) {
							grassPos.y = -3;
						} else {
							grassPos.y = 3;
						}
						float tempRot = 0;
						if(dir==1 || dir==5) {
							tempRot = 90;
						}
						if(dir==2 || dir==6) {
							tempRot = 180;
						}
						if(dir==3 || dir==7) {
							tempRot = 270;
						}
						tempRot-=45;
						if(ID==2) {
							if(detRand2 ==1) {
								tempOject3 = Instantiate(grassSwayInner1Obj,grassPos,transform.rotation) as GameObject;
							} else {
								tempOject3 = Instantiate(grassSwayInner2Obj,grassPos,transform.rotation) as GameObject;
							}
						} else {
							tempRot+=180;
							if(detRand2 ==1) {
								tempOject3 = Instantiate(grassSwayOuter1Obj,grassPos,transform.rotation) as GameObject;
							} else {
								tempOject3 = Instantiate(grassSwayOuter2Obj,grassPos,transform.rotation) as GameObject;
							}
						}
						Vector3 grassAngles = tempOject3.transform.localEulerAngles;
						grassAngles.y = tempRot;
						tempOject3.transform.localEulerAngles = grassAngles;
						// Outer grass is widened 1.35 times and heightened 1.13 times. Inner grass
						// is scaled 1.35 overall, then gets another 1.2 on y further down.
						if(ID==3) {
							Vector3 grassScale = tempOject3.transform.localScale;
							grassScale.x = grassScale.x * 1.35f;
							tempOject3.transform.localScale = grassScale;
							grassScale = tempOject3.transform.localScale;
							grassScale.y = grassScale.y * 1.13f;
							tempOject3.transform.localScale = grassScale;
						} else {
							tempOject3.transform.localScale *=1.35f;
						}
						// The final shift goes along the grass's forward axis: 0.05 for inner or
						// 1.3 for outer, and -0.25 or 1.2 in zone 3.
						float tempY = 0.05f;
						float tempZ = 1.3f;
						if(zone==3) {
							tempY = -0.25f;
							tempZ = 1.2f;
						}
						if(ID==2) {
							tempOject3.transform.Translate(tempOject3.transform.forward*tempY);
							Vector3 innerScale = tempOject3.transform.localScale;
							innerScale.y = innerScale.y * 1.2f;
							tempOject3.transform.localScale = innerScale;
						} else {
							tempOject3.transform.Translate(tempOject3.transform.forward*tempZ);
						}
					}
				}
				// ID 4 is a spike strip. dir 0 to 3 line one side (upper, lower, left, right). dir
				// 4 to 7 line two sides that meet at a corner, and pipeCount 1 to 4 names that
				// corner: upper-left, upper-right, lower-right or lower-left.
				if(ID==4) {
					int pipeCount = 0;
					int[] pipeMaker;
					pipeMaker = new int[4];
					if(dir==0) {
						pipeMaker[0]=1;
					}
					if(dir==1) {
						pipeMaker[1]=1;
					}
					if(dir==2) {
						pipeMaker[2]=1;
					}
					if(dir==3) {
						pipeMaker[3]=1;
					}
					if(dir==4) {
						pipeMaker[0]=1;
						pipeMaker[2]=1;
						pipeCount=1;
					}
					if(dir==5) {
						pipeMaker[0]=1;
						pipeMaker[3]=1;
						pipeCount=2;
					}
					if(dir==6) {
						pipeMaker[1]=1;
						pipeMaker[3]=1;
						pipeCount=3;
					}
					if(dir==7) {
						pipeMaker[1]=1;
						pipeMaker[2]=1;
						pipeCount=4;
					}
					float moveAmt = halfTile;
					for (int k=0;k<pipeMaker.Length;k+=1) {
						if(pipeMaker[k]==1) {
							// Each lined side gets two spikes, 0.625 either side of its middle.
							for(int side=0;side<2;side+=1) {
								bool placeIt = true;
								Vector3 pipePos = tilePos;
								
								if(k==0 || k==1) {
									pipePos.x = tilePos.x - moveAmt *0.5f + moveAmt * side;
									if(k==0) {
										pipePos.z = tilePos.z + halfTile;
									} else {
										pipePos.z = tilePos.z - halfTile;
									}
								}
								if(k==2 || k==3) {
									pipePos.z = tilePos.z +  moveAmt *0.5f - moveAmt*side;
									if(k==2) {
										pipePos.x = tilePos.x - halfTile;
									} else {
										pipePos.x = tilePos.x + halfTile;
									}
								}
								// On corner strips, the spike of each side nearest the shared
								// corner is dropped and replaced by one longer corner spike below.
								// For dir 4 these are side 0 of both the upper and the left row,
								// at x -0.625 and z +0.625.
								if(dir==4 && side==0) {
									placeIt = false;
								}
								if(dir==5) {
									if(k==3 && side==0) {
										placeIt = false;
									}
									if(k==0 && side==1) {
										placeIt = false;
									}
								}
								if(dir==6) {
									if(k==3 && side==1) {

										placeIt = false;
									}
									if(k==1 && side==1) {
										placeIt = false;
									}
								}
								if(dir==7) {
									if(k==2 && side==1) {
										placeIt = false;
									}
									if(k==1 && side==0) {
										placeIt = false;
									}
								}

								
								if(placeIt) {
									GameObject temp1 = Instantiate(spikeObj,pipePos,transform.rotation) as GameObject;
									Quaternion spikeRot = temp1.transform.localRotation;
									spikeRot.x = 90;
									temp1.transform.localRotation = spikeRot;
									// Upper-side spikes keep the prefab's yaw. Lower, left and
									// right spikes get yaw 0, 90 and 270.
									if(k>=1) {
										Vector3 spikeAngles = temp1.transform.localEulerAngles;
										if(k==1) {
											spikeAngles.y = 0;
										}
										if(k==2) {
											spikeAngles.y = 90;
										}
										if(k==3) {
											spikeAngles.y = 270;
										}
										temp1.transform.localEulerAngles = spikeAngles;
									}
									GameObject temp2 = Instantiate(spikeDisplayObj,pipePos,transform.rotation) as GameObject;
									temp2.transform.rotation = temp1.transform.rotation;
									// The display is pushed 0.625 along the spike's forward axis
									// before being tipped like the curve spikes.
									temp2.transform.position = temp2.transform.position + temp2.transform.forward * (halfTile*0.5f);
									Vector3 displayAngles = temp2.transform.localEulerAngles;
									displayAngles.x = displayAngles.x+90;
									temp2.transform.localEulerAngles = displayAngles;
									displayAngles = temp2.transform.localEulerAngles;
									displayAngles.z = displayAngles.z+180;
									temp2.transform.localEulerAngles = displayAngles;
									if(addPoint) {
										(temp2.GetComponent(typeof(MeshFilter)) as MeshFilter).mesh = spikeMesh;
									}
									addPoint = !addPoint;
								}
							}
						}
					}
					// The corner spike sits on the tile corner, is stretched to 1.55 on z, and
					// faces 135, 225, 315 or 45 for corners 1 to 4. Its display is pushed 1.09375
					// forward.
					if(pipeCount>0) {
						Vector3 pipeCorner = tilePos;
						if(pipeCount==1)  {
							pipeCorner.x -=halfTile;
							pipeCorner.z +=halfTile;
						}
						if(pipeCount==2)  {
							pipeCorner.x +=halfTile;
							pipeCorner.z +=halfTile;
						}
						if(pipeCount==3)  {
							pipeCorner.x +=halfTile;
							pipeCorner.z -=halfTile;
						}
						if(pipeCount==4)  {
							pipeCorner.x-=halfTile;
							pipeCorner.z-=halfTile;
						}
						
						GameObject temp1 = Instantiate(spikeObj,pipeCorner,transform.rotation) as GameObject;
						Quaternion spikeRot = temp1.transform.localRotation;
						spikeRot.x = 90;
						temp1.transform.localRotation = spikeRot;
						Vector3 spikeScale = temp1.transform.localScale;
						spikeScale.z = 1.55f;
						temp1.transform.localScale = spikeScale;
						Vector3 spikeAngles = temp1.transform.localEulerAngles;
						if(pipeCount==1) {
							spikeAngles.y = 135;
						}
						if(pipeCount==2) {
							spikeAngles.y = 225;
						}
						if(pipeCount==3) {
							spikeAngles.y = 315;
						}
						if(pipeCount==4) {
							spikeAngles.y = 45;
						}
						temp1.transform.localEulerAngles = spikeAngles;
						GameObject temp2 = Instantiate(spikeDisplayObj,pipeCorner,transform.rotation) as GameObject;
						temp2.transform.rotation = temp1.transform.rotation;
						temp2.transform.position = temp2.transform.position + temp2.transform.forward * (halfTile*0.875f);
						Vector3 displayAngles = temp2.transform.localEulerAngles;
						displayAngles.x = displayAngles.x+90;
						temp2.transform.localEulerAngles = displayAngles;
						displayAngles = temp2.transform.localEulerAngles;
						displayAngles.z = displayAngles.z+180;
						temp2.transform.localEulerAngles = displayAngles;
						if(addPoint) {
							(temp2.GetComponent(typeof(MeshFilter)) as MeshFilter).mesh = spikeMesh;
						}
						addPoint = !addPoint;
					}
				}
				// ID 6 places a pickup by dir pair: 0 and 1 a coin, 2 and 3 a cake, 4 and 5 a
				// jellyfish. The odd value of each pair takes the corner shift.
				if(ID==6) {
					if(dir<=1) {
						Vector3 heartPos = tilePos;
						if(dir==1) {
							heartPos.x+=halfTile;
							heartPos.z-=halfTile;
						}
						GameObject heart = null;
						// A coin state of 0 places a live coin. Any other value places only the
						// coin rim, scaled to 6.5 by 6.5 by 1.
						if(coins==0) {
							heart = Instantiate(coinObj,heartPos,transform.rotation) as GameObject;
							(heart.GetComponent(typeof(coinControl)) as coinControl).setType(0,0);
						} else {
							heart = Instantiate(coinRimObj,heartPos,transform.rotation) as GameObject;
							heart.transform.localScale = new Vector3(6.5f,6.5f,1);
						}
					}
					if(dir>=2 && dir<=3) {
						Vector3 cakePos = tilePos;
						if(dir==3) {
							cakePos.x+=halfTile;
							cakePos.z-=halfTile;
						}
						GameObject cake = Instantiate(cakeObj,cakePos,transform.rotation) as GameObject;
					}
					if(dir >=4 && dir<=5) {
						Vector3 jelItPos = tilePos;
						if(dir==5) {
							jelItPos.x+=halfTile;
							jelItPos.z-=halfTile;
						}
						// The jellyfish takes refID as its ID and calls speedChange when
						// jellyScore[refID] is 1. refID must therefore be a valid index into
						// jellyScore.
						GameObject jelIt = Instantiate(jellyfishObj,jelItPos,transform.rotation) as GameObject;
						(jelIt.GetComponent("jellyfishControl") as jellyfishControl).ID = refID;
						if(jellyScore[refID]==1) {
							(jelIt.GetComponent("jellyfishControl") as jellyfishControl).speedChange();
						}
					}
				}
				if(ID==8) {
					GameObject flyer = Instantiate(bumbleCatObj,tilePos,transform.rotation) as GameObject;
					(flyer.GetComponent("flyerControl") as flyerControl).setType(dir,refID,tileSize,frenzy);
				}
				if(ID==9) {
					Vector3 birdPos = tilePos;
					birdPos.z-=halfTile*0.86f;
					GameObject bird = Instantiate(tweetObj,birdPos,transform.rotation) as GameObject;
					(bird.GetComponent("tweetControl") as tweetControl).setType(dir,refID,zone,frenzy);
				}
				// dir 0 or 1 spawns a dragon and records it in the next dragonData slot; only ten
				// slots exist. dir 2 to 5 spawns a snapper pushed 1.4375 toward -z, +z, -x or +x.
				if(ID==10) {
					if(dir<2) {
						GameObject drag = Instantiate(dragonObj,tilePos,transform.rotation) as GameObject;
						(drag.GetComponent("dragonControl") as dragonControl).setType(dir,refID,dragonCount);
						float[] dragonInfo = (float[])dragonData[dragonCount].ToBuiltin(typeof(float));
						dragonInfo[0] = tilePos.x;
						dragonInfo[1] = tilePos.z;
						dragonInfo[2] = dir;
						dragonInfo[3] = refID;
						dragonData[dragonCount] = dragonInfo;
						dragonCount+=1;
					} else {
						
						Vector3 snapPos = tilePos;
						if(dir==2) {
							snapPos.z-=halfTile*1.15f;
						}
						if(dir==3) {
							snapPos.z+=halfTile*1.15f;
						}
						if(dir==4) {
							snapPos.x-=halfTile*1.15f;
						}
						if(dir==5) {
							snapPos.x+=halfTile*1.15f;
						}
						GameObject snap = Instantiate(snapperObj,snapPos,transform.rotation) as GameObject;
						(snap.GetComponent("snapperControl") as snapperControl).setType(dir,frenzy);
					}
				}
				if(ID==11) {
					GameObject wins = Instantiate(windFlowerObj,tilePos,transform.rotation) as GameObject;
					(wins.GetComponent("windFlowerControl") as windFlowerControl).setType(dir,tileSize);
				}
				// tileObjCount counts lava cells. It decides whether the lava bottom mesh is
				// merged and is passed to lavaLoc.startUp.
				if(ID==12) {
					GameObject lavaCheck = null;
					tileObjCount+=1;
					Vector3 lavaPos = tilePos;
					if(dir==0) {
						lavaPos.y=1.15f;
						lavaCheck = Instantiate(lavaInnerObj,lavaPos,transform.rotation) as GameObject;
					} else {
						// Wave pieces sit just below ground and 1.28125 toward -z. A fireball with
						// type dir-2 is added half a tile toward +z.
						lavaPos.y=-0.1f;
						lavaPos.z -=halfTile*1.025f;
						lavaCheck = Instantiate(lavaWaveObj,lavaPos,transform.rotation) as GameObject;
						if(dir>=2) {
							Vector3 fireballPos = tilePos;
							fireballPos.z+=halfTile*0.5f;
							GameObject fireball = Instantiate(fireBallObj,fireballPos,transform.rotation) as GameObject;
							(fireball.GetComponent("fireballControl") as fireballControl).setType(dir-2,refID);
						}
					}
				}
				if(ID==13) {
					Vector3 suckPos = tilePos;
					if(dir==1) {
						suckPos.x+=halfTile;
						suckPos.z-=halfTile;
					}
					GameObject suck = Instantiate(suckerObj,suckPos,transform.rotation) as GameObject;
					(suck.GetComponent("suckerControl") as suckerControl).setType(frenzy);
				}
				// On race tracks, any refID below 99 also places a race trigger and counts toward
				// racePointTotal. Odd dir values up to 15 take the corner shift.
				if(ID==14) {
					if(raceTrack && refID<99) {
						Vector3 raceBallPos = tilePos;
						if(dir==1 || dir==3 || dir==5 || dir==7 || dir==9 || dir==11 || dir==13 || dir==15) {
							raceBallPos.x+=halfTile;
							raceBallPos.z-=halfTile;
						}
						GameObject raceBall = Instantiate(triggerObj,raceBallPos,transform.rotation) as GameObject;
						(raceBall.GetComponent("triggerControl") as triggerControl).setRace(dir,refID);
						raceCount +=1;
						
					}
					// An arrow is placed when any of three cases holds: outside races for any
					// refID but 9; outside races for refID 9 only if the level's coin state is 0
					// and golden arrows are on; and on races only for refID 99, which is then
					// reset to 0.
					if(refID!=9 && !raceTrack || (refID==9 && coins==0 && (main.GetComponent("mainControl") as mainControl).goldenArrowsOn && !raceTrack) ||refID==99 && raceTrack !=false) {
						tog = true;
						if(refID == 99) {
							refID = 0;
						}
						// With checkpoints off, refID 1 to 8 are reset to 0 before the arrow is
						// set up.
						if(!(main.GetComponent("mainControl") as mainControl).checkPointsOn && refID>0 && refID<9) {
							refID = 0;
						}
						if(refID==9) {
							showArrowCoin = true;
						}
						Vector3 arrowPos = tilePos;
						arrowPos.y = -6;
						if(dir==1 || dir==3 || dir==5 || dir==7 || dir==9 || dir==11 || dir==13 || dir==15) {
							arrowPos.x+=halfTile;
							arrowPos.z-=halfTile;
						}
						// The arrow sits at y -6 and takes the zone's texture; zone must be at
						// least 1.
						GameObject arrow = Instantiate(arrowObj,arrowPos,transform.rotation) as GameObject;
						(arrow.GetComponent("arrowControl") as arrowControl).setType(dir,refID,zone,true,arrowTex[zone-1]);
					}
				}
				// ID 7 places the start or racers (dir 0, 1), exits (2, 3), teleporters (4 to 6)
				// or frogs (7 to 10).
				if(ID==7) {
					if(dir==0 || dir == 1) {
						Vector3 ohYea = tilePos;
						if(dir==1) {
							ohYea.x+=halfTile;
							ohYea.z-=halfTile;
						}
						// Outside races, the last start tile in walk order wins. On races, refID 0
						// marks the player start, and refID 1 and up spawn the racer in
						// raceControl's racerSlot[refID-1], moved one tile along +x from refID 5
						// on.
						if(!raceTrack) {
							startingPos = ohYea;
						} else {
							if(refID==0) {
								startingPos = ohYea;
							} else {
								
								if(refID>=5) {
									ohYea.x+=tileSize;
								}
								GameObject racerTemp = Instantiate((GetComponent("raceControl") as raceControl).racerObj[(GetComponent("raceControl") as raceControl).racerSlot[refID-1]],ohYea,new Quaternion(0,0,0,0)) as GameObject;
								(racerTemp.GetComponent("racerControl") as racerControl).id = refID;
							}
						}
					}
					if(dir==2 || dir == 3) {
						Vector3 exitPos = tilePos;
						exitPos.y = 3;
						if(dir == 3) {
							exitPos.x+=halfTile;
							exitPos.z-=halfTile;
						}
						// Exits with refID below 9 become bubbles numbered 0, 1, 2 in walk order.
						// refID 9 and up places godObj instead.
						if(refID<9) {
							GameObject tempBubble = Instantiate(exitBubbleObj,exitPos,transform.rotation) as GameObject;
							(tempBubble.GetComponent("exitBubbleControl") as exitBubbleControl).id = exitCount;
							exitCount+=1;
						} else {
							GameObject tempBubble = Instantiate(godObj,exitPos,transform.rotation) as GameObject;
						}
					}
					// dir 4 makes a trigger of type 0 on the tile, stretched to 10 on z in scene
					// type 1. dir 5 and 6 make a type 1 trigger moved two tiles (5 units) toward
					// +x or -x.
					if(dir >=4 && dir <= 6) {
						GameObject teleporter = Instantiate(triggerObj,tilePos,transform.rotation) as GameObject;
						if(dir==4) {
							(teleporter.GetComponent("triggerControl") as triggerControl).setType(0,refID);
							if(sceneType == 1) {
								float z = 10;
								Vector3 tempScale = teleporter.transform.localScale;
								tempScale.z = z;
								teleporter.transform.localScale = tempScale;
							}
						}
						if (dir == 5 || dir== 6) {
							Vector3 tempPos = tilePos;
							if(dir==5) {
								tempPos.x+=tileSize *2;
							} else {
								tempPos.x-=tileSize*2;
							}
							teleporter.transform.position = tempPos;
							(teleporter.GetComponent("triggerControl") as triggerControl).setType(1,refID);
						}
					}
					// Frogs sit at y -1.2, pushed 1.1125 toward -z. dir 8 and 10 add half a tile
					// on x, and the type passed on is dir-7.
					if(dir >=7 && dir <= 10) {
						Vector3 frogPos = tilePos;
						frogPos.y = -1.2f;
						frogPos.z-=halfTile*0.89f;
						if(dir==8 || dir==10) {
							frogPos.x +=halfTile;	
						}
						GameObject frog = Instantiate(frogObj,frogPos,transform.rotation) as GameObject;
						(frog.GetComponent("frogControl") as frogControl).setType(dir-7,refID,0);
					}
				}
				// Only interior cells advance the data index, so ring cells never consume a
				// levelMap entry.
				if(!edgeTile) {
					totalTiles+=1;
				}
			}
		}
		// If no ID 7 start tile exists, the origin is handed on as the start.
		if(sceneType == 0) {
			(GetComponent("levelControl") as levelControl).startingPos = startingPos;
		}
		if(sceneType==20) {
			(GetComponent("raceControl") as raceControl).startingPos = startingPos;
		}
		generateBackground(zone);
		// The camera gets the full size including the ring, for example 12 by 8 tiles for a 10 by
		// 6 interior, and is placed at the start position.
		if(sceneType == 0 || sceneType == 2 || sceneType==20) {
			cam = GameObject.FindWithTag("MainCamera");
			(cam.GetComponent("camControl") as camControl).setLevelEdge(tilesAcross+2,tilesDown+2,tileSize);
			(cam.GetComponent("camControl") as camControl).setPos(startingPos,0);
			if(sceneType == 20) {
				(GetComponent("raceControl") as raceControl).racePointTotal = raceCount;
			}
		}
		(GameObject.Find("meshTile").GetComponent("mergeMesh") as mergeMesh).mergeTiles(zone);
		(GameObject.Find("meshPlatformEdge").GetComponent("mergeMesh") as mergeMesh).mergeTiles(zone);
		(GameObject.Find("meshSpike").GetComponent("mergeMesh") as mergeMesh).mergeTiles(zone);
		(GameObject.Find("meshCollider").GetComponent("mergeMesh") as mergeMesh).mergeTiles(zone);
		(GameObject.Find("meshFlower1").GetComponent("mergeMesh") as mergeMesh).mergeTiles(zone);
		(GameObject.Find("meshGrass").GetComponent("mergeMesh") as mergeMesh).mergeTiles(zone);
		(GameObject.Find("meshBuilding").GetComponent("mergeMesh") as mergeMesh).mergeTiles(zone);
		(GameObject.Find("meshDeadlyCollider").GetComponent("mergeMesh") as mergeMesh).mergeTiles(zone);
		// The merges run only after every piece exists. Arrow holders are merged only in scene
		// types 0 and 20 and only if an arrow was placed. The coin-arrow holder is kept only when
		// a refID 9 arrow was placed; otherwise the holders are destroyed.
		if(sceneType==0 || sceneType==20) {
			if(tog) {
				(GameObject.Find("meshArrow").GetComponent("mergeMesh") as mergeMesh).mergeTiles(zone);
				if(showArrowCoin){
					(GameObject.Find("meshArrowCoin").GetComponent("mergeMesh") as mergeMesh).mergeTiles(zone);
				} else {
					Destroy(GameObject.Find("meshArrowCoin"));
				}
			} else {
				Destroy(GameObject.Find("meshArrow"));
				Destroy(GameObject.Find("meshArrowCoin"));
			}
		}
		// Zone 3 never spawns the second flower prefab, so its holder is destroyed there.
		if(zone!=3) {
			(GameObject.Find("meshFlower2").GetComponent("mergeMesh") as mergeMesh).mergeTiles(zone);
		} else {
			Destroy(GameObject.Find("meshFlower2"));
		}
		// The lava bottom holder is merged only when at least one ID 12 cell was placed.
		if(tileObjCount>0) {
			(GameObject.Find("meshLavaBottom").GetComponent("mergeMesh") as mergeMesh).mergeTiles(zone);
		} else {
			Destroy(GameObject.Find("meshLavaBottom"));
		}
		// lavaLoc is started only when frenzy is above 0 and lava exists; in every other case the
		// component is removed.
		if(frenzy>0) {
			if(tileObjCount>0) {
				(GetComponent("lavaLoc") as lavaLoc).startUp(tileObjCount);
			} else {
				Destroy(GetComponent("lavaLoc"));
			}
		} else {
			Destroy(GetComponent("lavaLoc"));
		}
		// The level data component is removed once the grid is built; nothing later in this method
		// reads it.
		Destroy(GetComponent("levelData"));
	}

	/// <summary>
	/// Spawns the sky at this object's transform as type 0 for the zone. Outside zone 3, scene
	/// types 0, 2 and 20 add a second sky of type 1.
	/// </summary>
	public void  generateBackground ( int zone  ){
		GameObject sky = Instantiate(skyObj,transform.position,transform.rotation) as GameObject;
		(sky.GetComponent("skyControl") as skyControl).setType(0,zone);
		if(zone!=3) {
			if(sceneType == 0 || sceneType == 2 || sceneType == 20) {
				GameObject sky2 = Instantiate(skyObj,transform.position,transform.rotation) as GameObject;
				(sky2.GetComponent("skyControl") as skyControl).setType(1,zone);
			}
		}
	}
}
