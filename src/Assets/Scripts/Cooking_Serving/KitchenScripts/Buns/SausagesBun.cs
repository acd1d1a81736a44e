using UnityEngine;

/// <summary>

/// This class handles working and upgrading of Sausages bun items

/// </summary>

public class SausagesBun : Bun {



    // Start is called before the first frame update

    void Start()

    {

        

    }



    // Update is called once per frame

    void Update()

    {

        

    }





    /// <summary>
    /// Overrides with no body and no base call, so upgrading changes nothing on this bun.
    /// </summary>
    public override void upgradeItem() {



    }



}
