{
  "moreGames": [
    {"name": "Sample App Two", "buildId": "com.example.app02", "image": "game1", "url": "https://play.example/store/apps/com.example.app02"},
    {"name": "Sample App Three", "buildId": "com.example.app03", "image": "game2", "url": "https://play.example/store/apps/com.example.app03"}
  ]
}
