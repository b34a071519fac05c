/*
 * Places eight child objects of planosPai around the straight gap between this object and
 * outroJogador. Each child is chosen by its index in the child order: 0 up-left, 1 up, 2 up-right,
 * 3 left, 4 right, 5 down-left, 6 down, 7 down-right, from this object toward the other. A child
 * is set only when the other object lies in its direction. Its position is the midpoint of the
 * gap, and its scale is the gap minus this object's own scale, divided by 10. Start places the
 * children once with no minimum gap, and Update repeats the placement each frame.
 */
using UnityEngine;

public class Lanterna : MonoBehaviour
{
    public GameObject planosPai;
    public GameObject outroJogador;

    void Start()
    {
        // The array is filled from child order, so reordering the children changes which direction
        // each one serves.
        GameObject[] bloqueios = new GameObject[8];
        for(int i=0;i<planosPai.transform.childCount;i++){
            bloqueios[i]=planosPai.transform.GetChild(i).gameObject;
        }
        float x1=outroJogador.transform.position.x;
        float y1=outroJogador.transform.position.y;

        float x2=transform.position.x;
        float y2=transform.position.y;
        int j=0;
              // Example: this object at (20,0) with scale 2, the other at (8,6). Block 0 goes to
              // (14,3) with x scale (20-8-2)/10 = 1.0.
              if(y1>y2 && x1<x2){
            bloqueios[j].transform.position=new Vector2((x2-x1)/2+x1,(y1-y2)/2+y2) ;
            // The horizontal gap goes to x scale and the vertical gap to z scale, while y scale is
            // kept.
            bloqueios[j].transform.localScale=new Vector3((x2-x1-this.transform.localScale.x)/10,bloqueios[j].transform.localScale.y,(y1-y2-this.transform.localScale.y)/10);
        }
        j=1;
        // Moves only in y, keeping its own x, and sets z scale from the vertical gap.
        if(y1>y2){
            bloqueios[j].transform.position=new Vector2(bloqueios[j].transform.position.x,(y1-y2)/2+y2) ;
            bloqueios[j].transform.localScale=new Vector3(bloqueios[j].transform.localScale.x,bloqueios[j].transform.localScale.y,(y1-y2-this.transform.localScale.y)/10);
        }
        j=2;
        if(y1>y2 && x1>x2){
           bloqueios[j].transform.position=new Vector2((x1-x2)/2+x2,(y1-y2)/2+y2) ;            
           bloqueios[j].transform.localScale=new Vector3((x1-x2-this.transform.localScale.x)/10,bloqueios[j].transform.localScale.y,(y1-y2-this.transform.localScale.y)/10);
        }
        j=3;
        // Moves only in x and sets x scale from the horizontal gap. y and z keep their values.
        if(x1<x2){
            bloqueios[j].transform.position=new Vector2((x2-x1)/2+x1,bloqueios[j].transform.position.y);
            bloqueios[j].transform.localScale=new Vector3((x2-x1-this.transform.localScale.x)/10,bloqueios[j].transform.localScale.y,bloqueios[j].transform.localScale.z);
        }
        j=4;
         if(x1>x2){
            bloqueios[j].transform.position=new Vector2((x1-x2)/2+x2,bloqueios[j].transform.position.y);
            bloqueios[j].transform.localScale=new Vector3((x1-x2-this.transform.localScale.x)/10,bloqueios[j].transform.localScale.y,bloqueios[j].transform.localScale.z);
        }
        j=5;
         // Below and to the left. y2-(y2-y1)/2 is the same midpoint as in the upper cases.
         if(y1<y2 && x1<x2){
            bloqueios[j].transform.position=new Vector2((x2-x1)/2+x1,y2-(y2-y1)/2);
            bloqueios[j].transform.localScale=new Vector3((x2-x1-this.transform.localScale.x)/10,bloqueios[j].transform.localScale.y,(y2-y1-this.transform.localScale.y)/10);
        }
        j=6;  
        // If the y values are equal, neither block 1 nor block 6 moves.
        if(y1<y2){
            bloqueios[j].transform.position=new Vector2(bloqueios[j].transform.position.x,y2-(y2-y1)/2);
            bloqueios[j].transform.localScale=new Vector3(bloqueios[j].transform.localScale.x,bloqueios[j].transform.localScale.y,(y2-y1-this.transform.localScale.y)/10);
        }
        j=7;
         if(y1<y2 && x1>x2){
            bloqueios[j].transform.position=new Vector2((x1-x2)/2+x2,y2-(y2-y1)/2);
            bloqueios[j].transform.localScale=new Vector3((x1-x2-this.transform.localScale.x)/10,bloqueios[j].transform.localScale.y,(y2-y1-this.transform.localScale.y)/10);
        }
    }

    void Update()
    {
        // Rebuilds the child list every frame, so the current child order is used.
        GameObject[] bloqueios = new GameObject[8];
        for(int i=0;i<planosPai.transform.childCount;i++){
            bloqueios[i]=planosPai.transform.GetChild(i).gameObject;
        }
        float x1=outroJogador.transform.position.x;
        float y1=outroJogador.transform.position.y;

        float x2=transform.position.x;
        float y2=transform.position.y;
        int j=0;
        // Needs a gap of more than 2 units on each axis involved. When the gap is 2 or less, the
        // block keeps its last position and scale.
        if(y1> y2 && y1-y2>2 && x1<x2 && x2-x1>2){
            bloqueios[j].transform.position=new Vector2((x2-x1)/2+x1,(y1-y2)/2+y2) ;
            bloqueios[j].transform.localScale=new Vector3((x2-x1-this.transform.localScale.x)/10,bloqueios[j].transform.localScale.y,(y1-y2-this.transform.localScale.y)/10);
        }
        j=1;
        if(y1> y2 && y1-y2>2 ){
            bloqueios[j].transform.position=new Vector2(bloqueios[j].transform.position.x,(y1-y2)/2+y2) ;
            bloqueios[j].transform.localScale=new Vector3(bloqueios[j].transform.localScale.x,bloqueios[j].transform.localScale.y,(y1-y2-this.transform.localScale.y)/10);
        }
        j=2;
        if(y1> y2 && y1-y2>2 && x1>x2 && x1-x2>2){
           bloqueios[j].transform.position=new Vector2((x1-x2)/2+x2,(y1-y2)/2+y2) ;            
           bloqueios[j].transform.localScale=new Vector3((x1-x2-this.transform.localScale.x)/10,bloqueios[j].transform.localScale.y,(y1-y2-this.transform.localScale.y)/10);
        }
        j=3;
        // The left block updates only when the other object is more than 2 units to the left.
        // Otherwise it stays where it was last placed.
        if(x1<x2 && x2-x1>2){
            bloqueios[j].transform.position=new Vector2((x2-x1)/2+x1,bloqueios[j].transform.position.y);
            bloqueios[j].transform.localScale=new Vector3((x2-x1-this.transform.localScale.x)/10,bloqueios[j].transform.localScale.y,bloqueios[j].transform.localScale.z);
        }
        j=4;
         if(x1>x2 && x1-x2>2){
            bloqueios[j].transform.position=new Vector2((x1-x2)/2+x2,bloqueios[j].transform.position.y);
            bloqueios[j].transform.localScale=new Vector3((x1-x2-this.transform.localScale.x)/10,bloqueios[j].transform.localScale.y,bloqueios[j].transform.localScale.z);
        }
        j=5;
         if(y1<y2 && y2-y1>2 && x1<x2 && x2-x1>2){
            bloqueios[j].transform.position=new Vector2((x2-x1)/2+x1,y2-(y2-y1)/2);
            bloqueios[j].transform.localScale=new Vector3((x2-x1-this.transform.localScale.x)/10,bloqueios[j].transform.localScale.y,(y2-y1-this.transform.localScale.y)/10);
        }
        j=6;  
        if(y1<y2 && y2-y1>2){
            bloqueios[j].transform.position=new Vector2(bloqueios[j].transform.position.x,y2-(y2-y1)/2);
            bloqueios[j].transform.localScale=new Vector3(bloqueios[j].transform.localScale.x,bloqueios[j].transform.localScale.y,(y2-y1-this.transform.localScale.y)/10);
        }
        j=7;
         // If a direction stops matching, its block is not reset. It stays where it was last
         // placed.
         if(y1<y2 && y2-y1>2 && x1>x2 && x1-x2>2){
            bloqueios[j].transform.position=new Vector2((x1-x2)/2+x2,y2-(y2-y1)/2);
            bloqueios[j].transform.localScale=new Vector3((x1-x2-this.transform.localScale.x)/10,bloqueios[j].transform.localScale.y,(y2-y1-this.transform.localScale.y)/10);
        }
    }
}
