<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
	<xsl:template match="image">
		<xsl:if test="normalize-space(image-id) != ''">
			<div class="image image-{image-align}">
				<img src="{image-id}" alt="{caption}"/>
				<xsl:if test="normalize-space(caption) != ''">
					<div class="caption"><xsl:value-of select="caption"/></div>
				</xsl:if>
			</div>
		</xsl:if>
	</xsl:template>
</xsl:stylesheet>
