/*
 * Advances through the equal-width frames of a one-row sprite strip as game time accumulates, and
 * draws the current frame scaled and centred on a fixed point. Initialize sets every field and
 * must come first. Update and Draw both do nothing once Active is false, and calling Initialize
 * again restarts the animation.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GoryCyberWest
{
    /// <summary>
    /// Plays the frames of a horizontal strip, each for frameTime milliseconds, centred on its
    /// position. A non-looping animation turns inactive after its last frame.
    /// </summary>
    public class Animation
    {
        Texture2D spriteStrip;
        Vector2 position;
        int frameWidth;
        int frameHeight;
        int frameCount;
        int frameTime;
        Color color;
        float scale;
        bool looping;
        int currentFrame;
        int elapsedTime;

        public bool Active;

        // offsetX and offsetY are pixels added to the position when the frame is drawn.
        public void Initialize(Texture2D texture, Vector2 position, int frameWidth, int frameHeight, int frameCount,
            int frameTime, Color color, float scale, bool looping, int offsetX, int offsetY)
        {
            spriteStrip = texture;
            // The offset is folded into the stored position once, so Draw centres the frame on the
            // shifted point.
            this.position = position + new Vector2(offsetX, offsetY);
            this.frameWidth = frameWidth;
            this.frameHeight = frameHeight;
            this.frameCount = frameCount;
            this.frameTime = frameTime;
            this.color = color;
            this.scale = scale;
            this.looping = looping;
            currentFrame = 0;
            elapsedTime = 0;
            Active = true;
        }

        public void Update(GameTime gameTime)
        {
            if (Active == false)
                return;

            // The cast drops fractions: at 60 updates a second each update adds 16, so with
            // frameTime 30 the frame changes on the second update (32 > 30) and the 2 ms surplus
            // is discarded.
            elapsedTime += (int)gameTime.ElapsedGameTime.TotalMilliseconds;
            if (elapsedTime > frameTime)
            {
                elapsedTime = 0;
                currentFrame++;
                if (currentFrame == frameCount)
                {
                    currentFrame = 0;
                    // A finished non-looping animation stops on frame 0 but is no longer drawn.
                    if (looping == false)
                        Active = false;
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (Active == false)
                return;

            Rectangle source = new Rectangle(currentFrame * frameWidth, 0, frameWidth, frameHeight);
            Rectangle destination = new Rectangle((int)(position.X - frameWidth * scale / 2),
                (int)(position.Y - frameHeight * scale / 2), (int)(frameWidth * scale), (int)(frameHeight * scale));
            spriteBatch.Draw(spriteStrip, destination, source, color);
        }
    }
}
