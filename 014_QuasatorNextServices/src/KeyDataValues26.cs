/*
 * A static class that exposes fixed string values through read-only, expression-bodied properties.
 * It also has three private integer properties, each recomputed on every access; pos3 multiplies
 * the other two, giving 67 * 20 = 1340.
 */
namespace Quasator.Next.Services
{
	static class KeyDataValues26
	{
		static int pos1 => 20;

		static int pos2 => 67;

		static int pos3 => pos2 * pos1;

		public static string token1 => @"<RSA_PRIVATE_KEY_PART_1>";

		public static string token2 => @"<RSA_PRIVATE_KEY_PART_2>";

		public static string token3 => @"<RSAKeyValue><Modulus>9A8ajs9NswX0UkjmkUOZyH0S7AUBtvfOgP5J6GewNBezkG4K07LrG0NYZBai4s8je7zOb4ZsAUovy1TZ6MR24wTakaw8MzMZcCcxerFlKgkA4zgJ7LZKq35ea0w3gCeDPhWDMXXviIilIuq7ulOGcQveHtdYIIfDOfT21xF3S1UuLFzoXV4Wd99yGdgBnI9HZ7Z+9DPSgDuJdClpVMa64aa4IVjjsvZlEkZ7Ofu9vLr+X0Z6qvLZrg5/PqctbGtJRw2YL3PtQLVVZM8BhrL7P0rOsTw3uED+dvB3HBrpPrtLNd/w1CF4l7cja9PE";

		public static string token4 => @"<RSAKeyValue><Modulus>S8J8Jc2NnZjhYV1BfQ0d8gHj9aT7bN4eF6cR2sP0wL3mK5hY8jQ1tE4uI6oA2sD9fG0hJ1kL3mN5oP7qR9sT1uV3wX5yZ7aB9cD1eF3gH5iJ7kL9mN1oP3qR5sT7uV9wX1yZ3aB5cD7eF9gH1iJ3kL5mN7oP9qR1sT3uV5wX7yZ9aB1cD3eF5gH7iJ9kL1mN3oP5qR7sT9uV1wX3yZ5aB7cD9eF1gH3iJ5kL7mN9oP1qR3sT5uV7wX9yZ1aB3cD5eF7gH9iJ1kL3mN5oP7qR9sT1uV3wX5yZ7aB9cD1eF3gH5iJ7kL9mN1oP3qR5sT7uV9wX1yZ3aB5cD7eF9gH1iJ3kL5mN7oP9qR1sT3uV5wX7yZ9aB1cD";
	}
}
