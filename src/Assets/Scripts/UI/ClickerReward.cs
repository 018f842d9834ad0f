using UnityEngine;
using UnityEngine.UI;

public class ClickerReward : MonoBehaviour
{
    public Image img_reward;
    public Text txt_reward;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// tipo indexes Clicker's reward sprites. The amount is shown with a leading plus sign.
    /// </summary>
    public void SetReward(int reward, int tipo) {
        img_reward.sprite = Clicker.clicker.sprites_rewards[tipo];
        txt_reward.text = "+" + reward;
    }
}
